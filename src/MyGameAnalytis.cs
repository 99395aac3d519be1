using UnityEngine;
using GameAnalyticsSDK;

/// <summary>
/// Sends the level's progression events to GameAnalytics.
/// </summary>
public class MyGameAnalytis : MonoBehaviour
{
    void Start()
    {
        GameAnalytics.Initialize();
    }

    /// <summary>
    /// Called after LevelManager has counted the level up, so the level completed is the one before.
    /// </summary>
    public void EndLevel()
    {
        GameAnalytics.NewProgressionEvent(GAProgressionStatus.Complete, "Level_" + (Preferences.Instance.Level - 1));
    }

    public void failLevel()
    {
        GameAnalytics.NewProgressionEvent(GAProgressionStatus.Fail, "Level_" + Preferences.Instance.Level);
    }
}
