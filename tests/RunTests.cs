/*
 * Plays runs to check movement and the track. The lane Hop returns is compared with the actual one
 * after keys and swipes, and a vertical swipe or a tap must not move the player. Passed track
 * pieces are recycled ahead in a lane 5 away, coins return after two seconds, and perfect hops
 * raise a combo multiplier.
 */
using System;
using System.Linq;
using BayatGames.SaveGameFree.Examples;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class RunTests : GameTest
{
    [Fact]
    public void KeysAndSwipesHopOneLaneWithinTheOuterLanes()
    {
        Load();
        // Lanes are x positions rounded to whole numbers, with the outer ones at -5 and 5.
        Assert.Equal(Hop(), Lane);
        Assert.Equal(Hop(swipe: true), Lane);
        Assert.Equal(Hop(swipe: true, upOrDown: true), Lane);
        // A straight vertical swipe hops nowhere, and a tap after it is no swipe (toward the centre).
        int before = Lane;
        float toCentre = before > 0 ? -200 : 200;
        Touch(new Vector2(500, 900), TouchPhase.Began);
        Touch(new Vector2(500, 1200), TouchPhase.Moved);
        Touch(new Vector2(500, 1200), TouchPhase.Ended);
        Touch(new Vector2(500 + toCentre, 900), TouchPhase.Began);
        Touch(new Vector2(500 + toCentre, 900), TouchPhase.Ended);
        Wait(0.3f);
        Assert.Equal(before, Lane);
        float distance = float.Parse(Player.txtDistance.text);
        Wait(0.3f);
        // The distance label and its fill image must grow while the player runs.
        Assert.True(float.Parse(Player.txtDistance.text) > distance);
        Assert.True(Player.distanceFillImage.fillAmount > 0);
        // Outward from an outer lane nothing moves.
        while (Math.Abs(Hop()) != 5) { }
        int lane = Lane;
        // Pressing outward from lane 5 or -5 leaves the lane unchanged.
        Press(lane > 0 ? KeyCode.RightArrow : KeyCode.LeftArrow);
        Wait(0.2f);
        Assert.Equal(lane, Lane);
    }

    [Fact]
    public void PiecesLeftBehindMoveAheadInAnotherAdjacentLane()
    {
        Load();
        EnviGenerator generator = Find<EnviGenerator>();
        GameObject first = generator.workingParts[0];
        float farthest = generator.workingParts.Max(p => p.transform.position.z);
        Transform basePart = Find<BaseEnvironment>().transform.GetChild(0);
        float baseZ = basePart.position.z;
        ColorObjec tile = first.GetComponent<EnvironmentPart>().colors[1];
        // The first piece counts as recycled once it lies farther ahead than the farthest piece
        // did at load.
        Assert.True(RunUntil(() => first.transform.position.z > farthest, 30));
        // A recycled piece's tile is reset to a height of 0.009 with its collider on.
        Assert.Equal(0.009f, tile.transform.localScale.y, 3);
        Assert.True(tile.GetComponent<BoxCollider>().enabled);
        Wait(40);
        Assert.True(basePart.position.z > baseZ);
        var lanes = Player.leftRightNumbers;
        Assert.True(lanes.Count > 30);
        // Every recorded lane change is exactly 5, one lane to either side.
        for (int i = 1; i < lanes.Count; i++) Assert.Equal(5, Math.Abs(lanes[i] - lanes[i - 1]));
    }

    [Fact]
    public void ACoinScoresOneHidesAndComesBackTwoSecondsLater()
    {
        Load();
        Coin[] coins = UnityEngine.Object.FindObjectsOfType<Coin>();
        int score = Preferences.Instance.Score;
        Assert.True(RunUntil(() => Preferences.Instance.Score != score, 30));
        Assert.Equal(score + 1, Preferences.Instance.Score);
        Assert.Equal(score + 1 + "", Find<ScoreManager>().txtScore.text);
        // Only the coin just taken is hidden, and it reappears between 1.9 and 2.1 seconds later.
        Coin taken = coins.Single(c => !c.gameObject.activeSelf);
        Wait(1.9f);
        Assert.False(taken.gameObject.activeSelf);
        Wait(0.2f);
        Assert.True(taken.gameObject.activeSelf);
        Assert.True(GamePlayScene.Click("Characters"));
        Assert.Equal(Preferences.Instance.Score + "", Find<PlayersManagment>().txtScore.text);
    }

    [Fact]
    public void PerfectHopsScoreAGrowingComboAndTilesTakeThePlayersColour()
    {
        Load();
        ColorObjec tile = Find<EnviGenerator>().workingParts[0].GetComponent<EnvironmentPart>().colors[2];
        Hop();
        MeshRenderer mesh = tile.transform.GetChild(0).GetComponent<MeshRenderer>();
        Assert.True(mesh.enabled);
        Assert.Same(tile.colorMats[Preferences.Instance.Player], mesh.material);
        Text icon = Find<ScoreManager>().addIcon.GetComponent<Text>();
        int score = Preferences.Instance.Score;
        Hop();
        // The second perfect hop shows X2 and the third shows X3.
        Assert.Equal("X2", icon.text);
        Hop();
        Assert.Equal("X3", icon.text);
        // The X2 and X3 hops score at least 2 + 3 = 5; the upper bound of 11 leaves 6 for other
        // points gathered along the way.
        Assert.InRange(Preferences.Instance.Score - score, 2 + 3, 2 + 3 + 6);
    }
}
