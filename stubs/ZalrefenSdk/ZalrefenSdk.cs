// Stand-in for the studio's ad SDK (an ad service): it shows no ads. Interstitials are logged; a
// rewarded video counts as loaded unless a test says none is, and "showing" one hands the button its
// reward at once.
using UnityEngine;
using UnityEngine.Events;

public class ZalrefenSdk : MonoBehaviour
{
    public static ZalrefenSdk Instance;
    public bool rewardedLoaded = true;
    RewardButton[] rewardButtons = new RewardButton[0];

    void Awake()
    {
        Instance = this;
    }

    public void ShowSequence(int sequence)
    {
        Debug.Log("Ad SDK: interstitial of sequence " + sequence + " would show now");
    }

    public bool isRewAvailable()
    {
        return rewardedLoaded;
    }

    public void FindRewardedButtons()
    {
        rewardButtons = FindObjectsOfType<RewardButton>();
    }

    public void showRewPriority(RewardButton button)
    {
        Debug.Log("Ad SDK: rewarded video watched (" + rewardButtons.Length + " reward buttons found)");
        button.reward.Invoke();
    }
}

/// <summary>
/// A button that pays a reward once its rewarded video has been watched.
/// </summary>
public class RewardButton : MonoBehaviour
{
    public UnityEvent reward = new UnityEvent();
}
