/*
 * Plays to the two ends of a run and checks the screens and saved values that follow. Fall waits
 * for the player object to go inactive; the tests then compare the level-complete figures, the
 * game-over timing, the single watch-to-continue offer per scene, and the reloads done by Next,
 * Retry and Replay.
 */
using UnityEngine;
using Xunit;

public class EndTests : GameTest
{
    static void Fall()
    {
        Assert.True(RunUntil(() => !Player.gameObject.activeSelf, 10));
    }

    [Fact]
    public void TheFlagCompletesTheLevelAndNextLoadsAHarderOne()
    {
        Load();
        // Player turns false once its object is destroyed at the flag, which ends the loop.
        for (int hops = 0; hops < 20 && Player; hops++) Hop();
        Assert.False(Player);
        LevelManager level = Find<LevelManager>();
        Assert.True(level.levelComplete.activeSelf);
        Assert.Equal("1", level.txtLevelPassed.text);
        Assert.Equal(Preferences.Instance.CurrentDistance + "", level.txtCurrentDistance.text);
        Assert.InRange(Preferences.Instance.CurrentDistance, 132, 180);
        Assert.Equal(2, Preferences.Instance.Level);
        // The cover distance grows by 2 from the 132 of a first level, and the level number goes
        // from 1 to 2.
        Assert.Equal(134, Preferences.Instance.CoverDistance);
        Assert.InRange(Preferences.Instance.CurrentSpeed, 15.001f, 15.1f);
        Assert.Equal(1.59f, Preferences.Instance.EdgeValue, 3);
        Assert.Equal(6, Preferences.Instance.ComplexityCount);
        Assert.Equal(2, Preferences.Instance.BuildingType);
        Assert.Contains("interstitial", log.ToString());
        Assert.Contains("Complete Level_1", log.ToString());
        Assert.True(GamePlayScene.Click("Next"));
        Wait(1);
        Assert.NotSame(level, Find<LevelManager>());
        Assert.Equal("2", Find<LevelManager>().txtLevelStart.text);
    }

    [Fact]
    public void AFallShowsGameOverWithTheRecordAndAWatchOfferThenRetry()
    {
        Load();
        Hop();
        Fall();
        Assert.Contains(UnityEngine.Object.FindObjectsOfType<Transform>(), t => t.name == "DeadBody" && t.parent == null);
        ScoreManager score = Find<ScoreManager>();
        // The game-over screen must appear between 0.9 and 1.1 seconds after the fall.
        Wait(0.9f);
        Assert.False(score.gameOver.activeSelf);
        Wait(0.2f);
        Assert.True(score.gameOver.activeSelf);
        // A fresh install has no saved record, so the first fall counts as a new record.
        Assert.Equal("NEW RECORD", score.txtNewRecord.text);
        Assert.Equal(Preferences.Instance.HighDistance + "", score.txtCurrentDistance.text);
        Assert.Contains("Fail Level_1", log.ToString());
        Assert.True(score.btnWatchVideo.activeSelf && !score.retryImage.activeSelf);
        // After 4 more seconds the watch offer gives way to the retry button.
        Wait(4);
        Assert.True(!score.btnWatchVideo.activeSelf && score.retryImage.activeSelf);
    }

    [Fact]
    public void WatchingTheAdContinuesTheRunOncePerScene()
    {
        Load();
        Hop();
        Fall();
        Wait(1.1f);
        Assert.True(GamePlayScene.Click("Watch"));
        ScoreManager score = Find<ScoreManager>();
        Rigidbody body = Player.GetComponent<Rigidbody>();
        Assert.True(Player.gameObject.activeSelf && body.isKinematic && !score.gameOver.activeSelf);
        // The continue puts the player back at roof height, held kinematic for between 2.9 and 3.1
        // seconds.
        Assert.Equal(GamePlayScene.RoofTop, Player.transform.position.y, 3);
        Wait(2.9f);
        Assert.True(body.isKinematic);
        Wait(0.2f);
        Assert.False(body.isKinematic);
        Fall();
        Wait(1.1f);
        Assert.True(score.gameOver.activeSelf);
        // A second fall in the same scene offers no further video.
        Assert.False(score.btnWatchVideo.activeSelf);
    }

    [Fact]
    public void RetryAndReplayReloadTheSceneWithTheSavedProgress()
    {
        Load();
        // With no rewarded video loaded, the game-over screen offers Retry instead of the watch
        // button.
        Find<ZalrefenSdk>().rewardedLoaded = false;
        Hop();
        Fall();
        Wait(1.1f);
        int score = Preferences.Instance.Score, best = Preferences.Instance.HighDistance;
        GameManager before = Find<GameManager>();
        Assert.True(GamePlayScene.Click("Retry"));
        Wait(1);
        Assert.NotSame(before, Find<GameManager>());
        // The reloaded scene is back in the waiting state, with the best distance kept and the
        // score label matching the saved score.
        Assert.True(Player.goSlow);
        Assert.Equal(best, Preferences.Instance.HighDistance);
        Assert.Equal(Preferences.Instance.Score + "", Find<ScoreManager>().txtScore.text);
        Assert.True(Preferences.Instance.Score >= score);
        Hop();
        Fall();
        Wait(1.1f);
        before = Find<GameManager>();
        Assert.True(GamePlayScene.Click("Replay"));
        Assert.NotSame(before, Find<GameManager>());
    }
}
