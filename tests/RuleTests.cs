/*
 * Calls game rules directly, without playing a run: level progression at its limits, the fever
 * letter order and mode, the colour changer's choice, and the game-over texts. The private
 * ActivateColorChanger is reached by reflection.
 */
using System.Reflection;
using UnityEngine;
using Xunit;

public class RuleTests : GameTest
{
    [Fact]
    public void LevelProgressionStopsAtItsCapsAndWraps()
    {
        Load();
        // Each value is set at or past its limit before LevelComplete. Edge value 6 and complexity
        // 31 stay put, building type 9 and colour 7 wrap to 0, cover distance 49 is kept, and a
        // speed of 41 resets the saved speed to 15.
        Preferences.Instance.EdgeValue = 6;
        Preferences.Instance.ComplexityCount = 31;
        Preferences.Instance.BuildingType = 9;
        Preferences.Instance.MatCount = 7;
        Preferences.Instance.CoverDistance = 49;
        Player.speed = 41;
        Find<LevelManager>().LevelComplete(100);
        Assert.Equal(6, Preferences.Instance.EdgeValue);
        Assert.Equal(31, Preferences.Instance.ComplexityCount);
        Assert.Equal(0, Preferences.Instance.BuildingType);
        Assert.Equal(0, Preferences.Instance.MatCount);
        Assert.Equal(49, Preferences.Instance.CoverDistance);
        Assert.Equal(15, Preferences.Instance.CurrentSpeed);
        Assert.Equal(100, Preferences.Instance.CurrentDistance);
    }

    [Fact]
    public void AWrongLetterClearsTheWordAndTheModeAlternates()
    {
        Load();
        BoostManager boost = Find<BoostManager>();
        boost.GetLetter("F");
        boost.GetLetter("E");
        Assert.Equal(2, boost.tempLetters.Count);
        // R is refused as the third letter, so the word empties and FeverType flips to 1; V as a
        // first letter is refused too and flips it back to 0.
        boost.GetLetter("R");
        Assert.Equal(0, boost.letterCount);
        Assert.Empty(boost.tempLetters);
        Assert.Equal(1, Preferences.Instance.FeverType);
        boost.GetLetter("V");
        Assert.Equal(0, Preferences.Instance.FeverType);
        boost.GetLetter("F");
        Assert.Equal(1, boost.letterCount);
    }

    [Fact]
    public void OneByOneTheNextLetterShowsAhead()
    {
        Preferences.Instance.FeverType = 1;
        LongLevel();
        Load();
        BoostManager boost = Find<BoostManager>();
        for (int hops = 0; hops < 30 && !boost.feverLetters[0].activeSelf; hops++) Hop();
        Assert.True(boost.feverLetters[0].activeSelf);
        // The first letter appears within 75 units ahead, while the second is still hidden.
        Assert.InRange(boost.feverLetters[0].transform.position.z - Z, 0, 75);
        Assert.False(boost.feverLetters[1].activeSelf);
    }

    [Fact]
    public void TheColourChangerNeverKeepsTheCurrentColour()
    {
        Load();
        MethodInfo arm = typeof(BoostManager).GetMethod("ActivateColorChanger", BindingFlags.Instance | BindingFlags.NonPublic);
        for (int i = 0; i < 80; i++)
        {
            // MatCount cycles through 0 to 7 ten times, and each call must pick a different index.
            Preferences.Instance.MatCount = i % 8;
            arm.Invoke(Find<BoostManager>(), null);
            Assert.NotEqual(i % 8, Preferences.Instance.MatCount);
        }
    }

    [Fact]
    public void GameOverShowsBestOrRecordAndRetryWithoutAnAd()
    {
        Load();
        ScoreManager score = Find<ScoreManager>();
        Find<ZalrefenSdk>().rewardedLoaded = false;
        Preferences.Instance.HighDistance = 100;
        // 50 is below the record of 100, so the best is shown and the record kept; 150 then
        // replaces it.
        score.CompareHighestDistance(50);
        Assert.Equal("BEST : 100", score.txtNewRecord.text);
        Assert.Equal(100, Preferences.Instance.HighDistance);
        Wait(1.1f);
        Assert.True(score.gameOver.activeSelf && score.retryImage.activeSelf);
        Assert.False(score.btnWatchVideo.activeSelf);
        score.CompareHighestDistance(150);
        Assert.Equal("NEW RECORD", score.txtNewRecord.text);
        Assert.Equal(150, Preferences.Instance.HighDistance);
    }
}
