/*
 * Drives the boost features over a long saved level, hopping roof to roof until a letter, a colour
 * changer or an arrow turns up. The tests check a five-letter fever boost, an armed colour changer
 * that recolours texture and fog, and an arrow whose speed-up starts only at a Perfect marker and
 * lasts until a building.
 */
using System;
using System.Linq;
using UnityEngine;
using Xunit;

public class BoostTests : GameTest
{
    [Fact]
    public void FiveLettersInOrderStartTheFeverBoostForFifteenSeconds()
    {
        LongLevel();
        Load();
        BoostManager boost = Find<BoostManager>();
        // Hops until the first letter is picked up; 40 hops is only a bound, and the asserts below
        // fail if no letter was reached.
        for (int hops = 0; hops < 40 && boost.letterCount == 0; hops++) Hop();
        Assert.Equal(1, boost.letterCount);
        Assert.Single(boost.tempLetters);
        float speed = Player.speed;
        // The other four letters must arrive within 3 seconds with no further hops, and the boost
        // then adds between 20 and 21 to the speed.
        Assert.True(RunUntil(() => boost.activated, 3));
        Assert.Equal(5, boost.tempLetters.Count);
        Assert.InRange(Player.speed - speed, 20, 21);
        Rigidbody body = Player.GetComponent<Rigidbody>();
        Assert.True(body.isKinematic && !body.useGravity && Player.boostParticles.activeSelf);
        // Waiting 13.5 s and then up to 2 s more means the boost must end between about 13.5 and
        // 15.5 seconds after it began.
        Wait(13.5f);
        Assert.True(boost.activated);
        Assert.True(RunUntil(() => !boost.activated, 2));
        Assert.Empty(boost.tempLetters);
        Assert.Equal(1, Preferences.Instance.FeverType);
        Assert.True(!body.isKinematic && body.useGravity);
    }

    [Fact]
    public void PassingTheArmedChangerChangesTheTextureAndFog()
    {
        LongLevel();
        Load();
        BoostManager boost = Find<BoostManager>();
        EnvironmentChanger changer = Find<EnvironmentChanger>();
        int colour = Preferences.Instance.MatCount;
        // Hops until the changer point is visible and MatCount has moved off its old value, which
        // means the changer is armed with a new colour.
        for (int hops = 0; hops < 40 && !(boost.colorCahngePoint.activeSelf && Preferences.Instance.MatCount != colour); hops++) Hop();
        Assert.NotEqual(colour, Preferences.Instance.MatCount);
        Assert.Same(boost.colorBoxMats[Preferences.Instance.MatCount], boost.colorCahngePoint.transform.GetChild(0).GetComponent<MeshRenderer>().material);
        for (int hops = 0; hops < 20 && boost.colorCahngePoint.activeSelf; hops++) Hop();
        Assert.Same(changer.textureMat[Preferences.Instance.MatCount], changer.mat.mainTexture);
        Assert.Equal(changer.colors[Preferences.Instance.MatCount], RenderSettings.fogColor);
    }

    [Fact]
    public void AnArrowThenAPerfectMarkerFliesFasterUntilABuilding()
    {
        Preferences.Instance.ComplexityCount = 31;
        LongLevel();
        Load();
        ArrowBoost[] arrows = UnityEngine.Object.FindObjectsOfType<ArrowBoost>();
        for (int hops = 0; hops < 60 && !Player.arrowBoost; hops++) Hop();
        Assert.True(Player.arrowBoost);
        ArrowBoost taken = arrows.Single(a => !a.gameObject.activeSelf);
        float speed = Player.speed;
        Wait(0.1f);
        // Taking the arrow alone changes no speed; the gain of 30 comes only once resetPlayer.doIt
        // is set.
        Assert.InRange(Player.speed, speed, speed + 0.1f);
        Assert.True(RunUntil(() => Player.resetPlayer.doIt, 2));
        Rigidbody body = Player.GetComponent<Rigidbody>();
        Assert.InRange(Player.speed, speed + 30, speed + 30.2f);
        Assert.True(body.isKinematic && !body.useGravity);
        Assert.True(RunUntil(() => !Player.arrowBoost, 5));
        Assert.InRange(Player.speed, speed, speed + 0.3f);
        Assert.True(!body.isKinematic && body.useGravity);
        Assert.True(GamePlayScene.RoofsAhead(Z).Exists(r => r.lane == Lane && r.start < Z + 0.5f));
        Assert.True(RunUntil(() => taken.gameObject.activeSelf, 2));
    }
}
