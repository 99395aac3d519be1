/*
 * Checks the scene right after loading and at the first hop. After loading, the player waits at
 * speed 10 on 14 track pieces and changes lane by itself once a hint hand shows. The first hop
 * starts the run at about speed 15 and places one flag.
 */
using System.Linq;
using UnityEngine;
using Xunit;

public class StartTests : GameTest
{
    [Fact]
    public void LoadingBuildsTheTrackThenWaitsAndHopsByItself()
    {
        Load();
        GameManager gm = Find<GameManager>();
        Assert.Equal(14, Find<EnviGenerator>().workingParts.Count);
        Assert.False(gm.blackScreen.activeSelf);
        Assert.True(Player.enabled && Player.goSlow);
        Assert.Equal(10, Player.speed);
        Assert.Equal(-782, gm.baseButtons.transform.localPosition.y);
        Assert.Equal(481, gm.logo.transform.localPosition.y);
        Assert.False(gm.newIcon.activeSelf);

        int lane = Lane;
        Assert.True(RunUntil(() => gm.handLeft.activeSelf || gm.handRight.activeSelf, 5));
        Wait(0.5f);
        Assert.NotEqual(lane, Lane);
        Assert.Equal(GamePlayScene.RoofTop, Player.transform.position.y, 2);
        Wait(10);
        Assert.True(Player.goSlow && Player.gameObject.activeSelf);
    }

    [Fact]
    public void TheFirstHopStartsTheRunAndPlacesTheFlag()
    {
        Load();
        float roofEnd = GamePlayScene.RoofsAhead(Z)[0].end;
        Hop();
        GameManager gm = Find<GameManager>();
        Assert.False(Player.goSlow);
        Assert.InRange(Player.speed, 15, 16);
        GameObject flag = GameObject.FindGameObjectsWithTag("Flag").Single();
        // The flag stands 132.5 to 133.5 units past the end of the first roof.
        Assert.InRange(flag.transform.position.z - roofEnd, 132.5f, 133.5f);
        Wait(1);
        // A second later, the base buttons have slid down to -1130 and the progress bar and fever
        // display are shown.
        Assert.Equal(-1130, gm.baseButtons.transform.localPosition.y);
        Assert.True(gm.progreesBar.activeSelf && gm.fever.activeSelf);
    }
}
