using System;
using System.IO;
using System.Reflection;
using UnityEngine;
using UnityEngine.SceneManagement;
using Xunit;

// One scene and one Preferences: the tests run one at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// Each test starts as a fresh install, with its save folder in a temporary one, and drives the
/// GamePlay scene that the example builds, by frames, keys, touches and clicks.
/// </summary>
public abstract class GameTest : IDisposable
{
    protected readonly StringWriter log = new StringWriter();

    protected GameTest()
    {
        Application.persistentDataPath = Directory.CreateTempSubdirectory("runner-test").FullName;
        Restart();
        Time.timeScale = 1;
        AudioListener.pause = false;
        UnityEngine.Random.InitState(7);
        Console.SetOut(log);
        Host.RegisterScene("GamePlay", GamePlayScene.Build);
    }

    public void Dispose()
    {
        Directory.Delete(Application.persistentDataPath, true);
    }

    /// <summary>
    /// As a new start of the program: Preferences and PlayerPrefs are read again from the save folder.
    /// </summary>
    protected static void Restart()
    {
        typeof(Preferences).GetField("_instance", BindingFlags.NonPublic | BindingFlags.Static).SetValue(null, null);
        Application.persistentDataPath = Application.persistentDataPath;
    }

    /// <summary>
    /// A saved game whose level is far longer than usual, so a run can go on for a while.
    /// </summary>
    protected static void LongLevel()
    {
        Preferences.Instance.SaveValue = 1;
        Preferences.Instance.CurrentSpeed = 15;
        Preferences.Instance.EdgeValue = 1.5f;
        Preferences.Instance.CoverDistance = 5000;
    }

    protected static void Load()
    {
        SceneManager.LoadScene("GamePlay");
        Wait(1);
    }

    protected static MyPlayer Player { get { return GamePlayScene.Player; } }
    protected static float Z { get { return Player.transform.position.z; } }
    protected static int Lane { get { return (int)Math.Round(Player.transform.position.x); } }

    protected static T Find<T>() where T : UnityEngine.Object
    {
        return UnityEngine.Object.FindObjectOfType<T>();
    }

    protected static void Wait(float seconds)
    {
        GamePlayScene.Wait(seconds);
    }

    protected static void Press(KeyCode key)
    {
        GamePlayScene.Press(key);
    }

    protected static void Touch(Vector2 position, TouchPhase phase)
    {
        GamePlayScene.Touch(position, phase);
    }

    protected static bool RunUntil(Func<bool> done, float seconds)
    {
        for (float t = 0; t < seconds && !done(); t += GamePlayScene.FrameTime) Host.Step(GamePlayScene.FrameTime);
        return done();
    }

    /// <summary>
    /// Runs to the end of the roof under the player and, as it touches the Perfect marker, hops
    /// toward the next roof (the first hop also starts the run). Answers the lane aimed at. It stops
    /// short when the player takes an arrow, since no hop is made then. A swipe may be sideways or
    /// up (right) and down (left).
    /// </summary>
    protected static int Hop(bool swipe = false, bool upOrDown = false)
    {
        var roofs = GamePlayScene.RoofsAhead(Z - 0.5f);
        var current = roofs.Find(r => r.lane == Lane && r.start < Z + 0.5f);
        var next = roofs.Find(r => r.start > current.end && Math.Abs(r.lane - current.lane) == 5);
        Assert.True(RunUntil(() => !Player || Player.arrowBoost || Z - 0.5f > current.end, 10));
        if (!Player || Player.arrowBoost) return next.lane;
        if (swipe)
        {
            Touch(new Vector2(500, 900), TouchPhase.Began);
            float side = next.lane > Lane ? 1 : -1;
            Touch(upOrDown ? new Vector2(580, 900 + 300 * side) : new Vector2(500 + 200 * side, 900), TouchPhase.Moved);
        }
        else Press(next.lane > Lane ? KeyCode.RightArrow : KeyCode.LeftArrow);
        Wait(0.2f);
        return next.lane;
    }
}
