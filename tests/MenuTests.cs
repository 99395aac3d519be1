/*
 * Checks the menu side of the GamePlay scene: the settings panel with its saved sound and
 * vibration toggles, buying and choosing characters with coins, the slow-motion keys, progress
 * that outlives a restart and Reset, and the wheel spinner. Several tests call Restart between
 * loads so that values must come back from the save folder rather than from memory.
 */
using System.IO;
using BayatGames.SaveGameFree;
using BayatGames.SaveGameFree.Examples;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class MenuTests : GameTest
{
    [Fact]
    public void SettingsSlideOutAndToggleSavedSoundAndVibration()
    {
        Load();
        GameManager gm = Find<GameManager>();
        Assert.False(gm.btnSound.activeSelf || gm.btnSound.transform.GetChild(0).gameObject.activeSelf);
        Assert.True(GamePlayScene.Click("Settings"));
        Wait(0.4f);
        // After the 0.4 s slide, the sound and vibration buttons sit at heights 290 and 170.
        Assert.Equal(290, gm.btnSound.transform.localPosition.y);
        Assert.Equal(170, gm.btnVibration.transform.localPosition.y);
        Assert.True(GamePlayScene.Click("Sound") && GamePlayScene.Click("Vibration"));
        // Turning sound off pauses the AudioListener, and child 0 of each button marks the off
        // state.
        Assert.True(AudioListener.pause && gm.btnSound.transform.GetChild(0).gameObject.activeSelf);
        Assert.True(gm.btnVibration.transform.GetChild(0).gameObject.activeSelf);
        Assert.True(GamePlayScene.Click("CloseSettings"));
        Wait(0.4f);
        Assert.False(gm.btnSound.activeSelf || gm.btnVibration.activeSelf);

        Restart();
        // The pause flag is cleared by hand, so the next load has to restore it from the saved
        // Sound setting.
        AudioListener.pause = false;
        Load();
        gm = Find<GameManager>();
        Assert.True(AudioListener.pause && gm.btnSound.transform.GetChild(0).gameObject.activeSelf);
        Assert.Equal(1, Preferences.Instance.Vibration);
        GamePlayScene.Click("Settings");
        Wait(0.4f);
        Assert.True(GamePlayScene.Click("Sound") && GamePlayScene.Click("Vibration"));
        Assert.False(AudioListener.pause || gm.btnVibration.transform.GetChild(0).gameObject.activeSelf);
        Assert.Equal(0, Preferences.Instance.Sound + Preferences.Instance.Vibration);
    }

    [Fact]
    public void CoinsUnlockTheNextCharacterWhichCanThenBeSelected()
    {
        // 299 coins are not enough for the second character, while 305 buy it and leave 5, so the
        // price is 300.
        Preferences.Instance.Score = 299;
        Load();
        Assert.Equal(1, Preferences.Instance.UnlockPlayer);
        Preferences.Instance.Score = 305;
        Load();
        Assert.Equal(5, Preferences.Instance.Score);
        Assert.Equal(2, Preferences.Instance.UnlockPlayer);
        // The unlock is also stored under its own SaveGame key.
        Assert.Equal(1, SaveGame.Load("Player2", 0));
        Load();
        Assert.True(Find<GameManager>().newIcon.activeSelf);
        Assert.True(GamePlayScene.Click("Characters"));
        Wait(0.1f);
        PlayersManagment characters = Find<PlayersManagment>();
        // Child 2 marks the selected character, and child 0 shows on the third one, whose click
        // fails.
        Assert.True(characters.screenPlayers[0].transform.GetChild(2).gameObject.activeSelf);
        Assert.True(characters.screenPlayers[1].GetComponent<Button>().enabled);
        Assert.True(characters.screenPlayers[2].transform.GetChild(0).gameObject.activeSelf);
        Assert.False(GamePlayScene.Click("Player3"));
        Assert.True(GamePlayScene.Click("Player2"));
        // Player is zero-based: choosing Player2 stores 1.
        Assert.Equal(1, Preferences.Instance.Player);
        Assert.True(characters.screenPlayers[1].transform.GetChild(2).gameObject.activeSelf);
        Assert.True(GamePlayScene.Click("CloseCharacters"));
        Wait(1);
        // After closing, the chosen character is the active, waiting one and the first is hidden.
        Assert.True(GamePlayScene.Players[1].gameObject.activeSelf && GamePlayScene.Players[1].goSlow);
        Assert.False(GamePlayScene.Players[0].gameObject.activeSelf);
    }

    [Fact]
    public void SlowMotionKeysSetTheTimeScale()
    {
        Load();
        Press(KeyCode.UpArrow);
        Assert.Equal(0.1f, Time.timeScale);
        Press(KeyCode.DownArrow);
        Assert.Equal(0.5f, Time.timeScale);
        Press(KeyCode.Space);
        Assert.Equal(1f, Time.timeScale);
    }

    [Fact]
    public void ProgressSurvivesARestartAndResetClearsIt()
    {
        Load();
        Preferences.Instance.Level = 4;
        Preferences.Instance.CurrentSpeed = 17.5f;
        Preferences.Instance.HighDistance = 321;
        Preferences.Instance.Player = 2;
        SaveGame.Save<int>("Player3", 1);
        Restart();
        Assert.Equal(4, Preferences.Instance.Level);
        Assert.Equal(17.5f, Preferences.Instance.CurrentSpeed);
        Assert.Equal(321, Preferences.Instance.HighDistance);
        // The first load has written SaveValue 1 and the default cover distance of 132.
        Assert.Equal(1, Preferences.Instance.SaveValue);
        Assert.Equal(132, Preferences.Instance.CoverDistance);
        Assert.Equal(1, SaveGame.Load("Player3", 0));
        Load();
        Assert.True(GamePlayScene.Players[2].goSlow);
        Preferences.Instance.Reset();
        Restart();
        Assert.Equal(1, Preferences.Instance.Level);
        // Reset brings the level back to 1 and clears the high distance, player and save flag
        // (checked together as a sum of 0), leaving only the first character unlocked.
        Assert.Equal(0, Preferences.Instance.HighDistance + Preferences.Instance.Player + Preferences.Instance.SaveValue);
        Assert.Equal(1, Preferences.Instance.UnlockPlayer);
    }

    [Fact]
    public void WheelMoverTurnsItsObjectEachFrame()
    {
        Load();
        Transform wheel = Find<WheelMover>().transform;
        Quaternion before = wheel.rotation;
        Host.Step(GamePlayScene.FrameTime);
        Assert.NotEqual(before, wheel.rotation);
        // The x and y parts of the quaternion stay 0, so the wheel turns about the z axis only.
        Assert.Equal(0, wheel.rotation.x);
        Assert.Equal(0, wheel.rotation.y);
    }
}
