// The GamePlay scene, built in code as the Unity editor's scene file would hold it: the objects, the
// game's scripts with their inspector values, the prefabs, tags, names and button wiring. Art
// (materials, textures, meshes, particles, sounds) is blank placeholders.
using System;
using System.Collections.Generic;
using System.Reflection;
using BayatGames.SaveGameFree.Examples;
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.UI;

/// <summary>
/// Build lays the scene out once: it creates objects with Make, adds the game's components, links
/// the managers to each other, to the UI and to the three characters by plain field assignment, and
/// turns track pieces, letters and effects into prefabs through Host.Prefab. The other public
/// methods drive the built scene from outside: Click, Press, Touch and Wait poke it or advance it
/// in whole frames of FrameTime, and RoofsAhead reads the roof colliders back. Player and these
/// drivers work only after Build has run, since Players is filled there and buttons and colliders
/// are searched for anew on every call.
/// </summary>
public static class GamePlayScene
{
    /// <summary>
    /// The roofs' top, where the player rests: MyPlayer's yPosition.
    /// </summary>
    public const float RoofTop = 26.244f;
    /// <summary>
    /// One frame of game time: Wait(1) runs 30 host steps, and Press and Touch each last exactly
    /// one such step.
    /// </summary>
    public const float FrameTime = 1f / 30f;
    /// <summary>
    /// The three characters' MyPlayer components, in the same order as PlayersManagment.players;
    /// null until Build runs.
    /// </summary>
    public static MyPlayer[] Players;

    /// <summary>
    /// Indexes Players with Preferences.Instance.Player, so it throws before Build has filled
    /// Players, or if that index is outside 0 to 2.
    /// </summary>
    public static MyPlayer Player { get { return Players[Preferences.Instance.Player]; } }

    public static void Build()
    {
        // Set writes private fields by reflection, so these names must match SaveValueManager's
        // fields exactly; 132 goes in as an int, the other two as floats.
        SaveValueManager firstRun = Make("SaveValueManager").AddComponent<SaveValueManager>();
        Set(firstRun, "currentSpeed", 15f);
        Set(firstRun, "edgValue", 1.5f);
        Set(firstRun, "coverDistanceInStart", 132);
        Make("AdSdk").AddComponent<ZalrefenSdk>();
        Make("Analytics").AddComponent<MyGameAnalytis>();
        Make("SlowMotion").AddComponent<SlowMotion>();
        Make("Windmill", null, 20, 10, 60).AddComponent<WheelMover>().Z = true;

        GameManager gm = Make("GameManager").AddComponent<GameManager>();
        ScoreManager score = Make("ScoreManager").AddComponent<ScoreManager>();
        LevelManager level = Make("LevelManager").AddComponent<LevelManager>();
        BoostManager boost = Make("BoostManager").AddComponent<BoostManager>();
        EnvironmentChanger changer = Make("EnvironmentChanger").AddComponent<EnvironmentChanger>();
        EnviGenerator generator = Make("Environment").AddComponent<EnviGenerator>();
        PlayersManagment characters = Make("PlayersManagment").AddComponent<PlayersManagment>();

        // UI
        Transform canvas = Make("Canvas").transform;
        gm.blackScreen = Make("BlackScreen", canvas);
        gm.blackScreen.AddComponent<Image>();
        // Settings and Characters are built as children of BaseButtons, which sits 1130 below the
        // canvas origin.
        gm.baseButtons = Make("BaseButtons", canvas, 0, -1130);
        Button("Settings", gm.baseButtons.transform, gm.SettingPortion);
        Button("Characters", gm.baseButtons.transform, gm.ShowPlayersPanel);
        gm.btnNormal = Button("CloseSettings", canvas, gm.Normal);
        // Sound and Vibration start hidden, each with a hidden Off child; GameManager keeps the
        // button objects, not their Button components.
        gm.btnSound = Button("Sound", canvas, gm.SoundOnOff, false);
        Make("Off", gm.btnSound.transform, active: false);
        gm.btnVibration = Button("Vibration", canvas, gm.VibrationOnOff, false);
        Make("Off", gm.btnVibration.transform, active: false);
        gm.logo = Make("Logo", canvas, 0, 1233);
        // The two hands start hidden, 200 to each side of the canvas centre.
        gm.handLeft = Make("HandLeft", canvas, -200, 0, 0, active: false);
        gm.handRight = Make("HandRight", canvas, 200, 0, 0, active: false);
        gm.newIcon = Make("NewIcon", canvas, active: false);
        gm.newIcon.AddComponent<Image>();
        gm.score = Make("Score", canvas, 700, 900);
        score.txtScore = Label("Coins", gm.score.transform);
        // The progress bar starts hidden and holds LevelManager's start and destination labels
        // plus the fill image and Distance label that are later handed to every player.
        gm.progreesBar = Make("ProgressBar", canvas, 0, 1100, 0, active: false);
        level.txtLevelStart = Label("LevelStart", gm.progreesBar.transform);
        level.txtLevelDestination = Label("LevelDestination", gm.progreesBar.transform);
        Image distanceFill = Make("DistanceFill", gm.progreesBar.transform).AddComponent<Image>();
        Text distance = Label("Distance", gm.progreesBar.transform);
        gm.fever = Make("Fever", canvas, active: false);
        // The fever image starts fully transparent (alpha 0); the next line makes GameManager,
        // LevelManager and ScoreManager all point at this one object.
        gm.fever.AddComponent<Image>().color = new Color(1, 1, 1, 0);
        level.fever = score.fever = gm.fever;
        boost.lettersPosition = new Transform[5];
        // Five letter slots under Fever, 100 apart: i = 0 gives F at x -200, i = 2 gives V at 0
        // and i = 4 gives R at 200.
        for (int i = 0; i < 5; i++) boost.lettersPosition[i] = Make("FEVER".Substring(i, 1), gm.fever.transform, -200 + 100 * i).transform;
        // LetterStart sits 300 below the slots' row.
        boost.instPos = Make("LetterStart", gm.fever.transform, 0, -300).transform;
        score.addIcon = Make("AddIcon", canvas, active: false);
        score.addIcon.AddComponent<Text>();
        score.iconPosition = Make("IconPosition", canvas).transform;

        score.gameOver = Make("GameOver", canvas, active: false);
        score.txtCurrentDistance = Label("Distance", score.gameOver.transform);
        score.txtNewRecord = Label("NewRecord", score.gameOver.transform);
        // The NewRecord label exists from the start but stays hidden.
        score.txtNewRecord.gameObject.SetActive(false);
        // Watch is created hidden and without a listener; the listener added next passes it its
        // own RewardButton, whose reward event then calls StartGameAgaoin.
        score.btnWatchVideo = Button("Watch", score.gameOver.transform, null, false);
        RewardButton reward = score.btnWatchVideo.AddComponent<RewardButton>();
        score.btnWatchVideo.GetComponent<Button>().onClick.AddListener(() => score.WatchAd(reward));
        reward.reward.AddListener(score.StartGameAgaoin);
        score.fillImage = Make("Fill", score.btnWatchVideo.transform).AddComponent<Image>();
        // Retry calls PlayersManagment.Replay, while the Replay button beside it calls
        // GameManager.Replay; retryImage holds the Retry object itself.
        score.retryImage = Button("Retry", score.gameOver.transform, characters.Replay);
        Button("Replay", score.gameOver.transform, gm.Replay);

        level.levelComplete = Make("LevelComplete", canvas, active: false);
        level.txtLevelPassed = Label("LevelPassed", level.levelComplete.transform);
        level.txtHigiestScore = Label("Best", level.levelComplete.transform);
        level.txtCurrentDistance = Label("Distance", level.levelComplete.transform);
        Button("Next", level.levelComplete.transform, level.JumpToNextLevel);

        gm.playersPanel = Make("PlayersPanel", canvas, active: false);
        characters.txtScore = Label("Coins", gm.playersPanel.transform);
        characters.txtScore.gameObject.AddComponent<GetCoins>();
        // Three character buttons, indexed like Players and characters.players.
        characters.screenPlayers = new GameObject[3];
        for (int i = 0; i < 3; i++)
        {
            // A copy per pass is needed because the lambda captures the variable: with i itself,
            // all three buttons would see its value after the loop, 3, and call SelectPlayer(3).
            int number = i;
            GameObject button = Button("Player" + (i + 1), gm.playersPanel.transform, () => characters.SelectPlayer(number));
            // Each character button's Button starts disabled, so Click skips it and Program does
            // not list it until something enables it.
            button.GetComponent<Button>().enabled = false;
            // Lock is shown, while Picture and Selected start hidden.
            Make("Lock", button.transform);
            Make("Picture", button.transform, active: false);
            Make("Selected", button.transform, active: false);
            button.AddComponent<CheckUnlockPlayer>();
            characters.screenPlayers[i] = button;
        }
        Button("CloseCharacters", gm.playersPanel.transform, gm.HidPlayerPanel);

        // Prefabs and art
        Material[] playerMats = Blank<Material>(3);
        Mesh[] letterMeshes = Blank<Mesh>(5);
        Material[] letterMats = Blank<Material>(5);
        // Each set gets its own 32 prefabs; the three player materials are shared by every colour
        // tile in all three sets.
        generator.type1 = PieceSet(1, playerMats);
        generator.type2 = PieceSet(2, playerMats);
        generator.type3 = PieceSet(3, playerMats);
        generator.sideBuildings = new GameObject[3];
        for (int i = 0; i < 3; i++)
        {
            // Side buildings are tagged SideBuilding and carry an EnvironmentPart with an empty
            // colours array.
            GameObject side = Make("SideBuilding" + (i + 1), tag: "SideBuilding");
            side.AddComponent<EnvironmentPart>().colors = new ColorObjec[0];
            // The trigger box is centred 8 up with height 16, so it spans y 0 to 16, and runs 20
            // along z.
            Box(side, new Vector3(0, 8, 0), new Vector3(4, 16, 20), true);
            // The generator keeps what Host.Prefab returns, not the scene object made above.
            generator.sideBuildings[i] = Host.Prefab(side);
        }
        // The flag's scene object, not the return of Host.Prefab, is what every player gets as
        // player.flag below; its trigger is 16 wide, 10 high and 1 deep.
        GameObject flag = Make("Flag", tag: "Flag");
        Box(flag, Vector3.zero, new Vector3(16, 10, 1), true);
        Host.Prefab(flag);
        boost.lettersPrefab = new GameObject[5];
        for (int i = 0; i < 5; i++)
        {
            // Letter prefabs F, E, V, E, R, in the same order as lettersPosition.
            GameObject letter = Make("FEVER".Substring(i, 1));
            letter.AddComponent<Image>();
            boost.lettersPrefab[i] = Host.Prefab(letter);
        }

        // Environment
        generator.workingParts = new List<GameObject>();
        generator.tempList = new List<GameObject>();
        generator.envChanger = changer;
        generator.boostManager = boost;
        changer.mat = new Material();
        changer.textureMat = Blank<Texture>(8);
        changer.colors = new Color[8];
        // Colour i runs from (0, 0.5, 1) at i = 0 through (0.5, 0.5, 0.5) at i = 4 to (0.875, 0.5,
        // 0.125) at i = 7.
        for (int i = 0; i < 8; i++) changer.colors[i] = new Color(i / 8f, 0.5f, 1 - i / 8f);
        boost.enviChanger = changer;
        // Eight colour box materials and eight ChangeColorParticles prefabs, the same count as
        // changer.colors; each effect is a separate object with the same name.
        boost.colorBoxMats = Blank<Material>(8);
        boost.changeColorParticles = new GameObject[8];
        for (int i = 0; i < 8; i++) boost.changeColorParticles[i] = Effect("ChangeColorParticles");
        boost.meshes = letterMeshes;
        boost.feverMat = letterMats;
        // One colour per FEVER letter, alternating blue and white from F.
        boost.feverUIColors = new[] { Color.blue, Color.white, Color.blue, Color.white, Color.blue };
        boost.combileFever = new List<GameObject>();
        boost.feverLetters = new List<GameObject>();
        boost.tempLetters = new List<GameObject>();

        BaseEnvironment ground = Make("Base").AddComponent<BaseEnvironment>();
        // partCount and partLength must agree with the loop below: four parts 40 apart, so
        // RepositionPart moves a part by 160, taking the one at z -15 to 145, just past the last
        // one at 105.
        ground.partCount = 4;
        ground.partLength = 40;
        for (int i = 0; i < 4; i++)
            Box(Make("BasePart", ground.transform, 0, 0, -15 + 40 * i), new Vector3(0, 0, 20), new Vector3(16, 2, 0.5f), true);

        // Players, camera and the detector behind them
        Transform tempPosition = Make("TempPosition").transform;
        Players = new MyPlayer[3];
        characters.players = new GameObject[3];
        Transform[] targets = new Transform[3];
        // One of each effect is shared by all three players rather than made per character.
        GameObject perfect = Effect("PerfectEffect"), stars = Effect("StarExplosion"), feverCollect = Effect("FeverCollect");
        for (int i = 0; i < 3; i++)
        {
            // All three characters start at the same spot, on the roof top at z 3, tagged Player.
            GameObject body = Make("Character" + (i + 1), null, 0, RoofTop, 3, "Player");
            Rigidbody rb = body.AddComponent<Rigidbody>();
            // Kinematic and without gravity, so the physics engine does not move them.
            rb.useGravity = false;
            rb.isKinematic = true;
            // A solid 1 by 1 by 1 box resting on the body's origin, spanning y 0 to 1 above it.
            Box(body, new Vector3(0, 0.5f, 0), Vector3.one, false);
            MyPlayer player = body.AddComponent<MyPlayer>();
            // MyPlayer starts disabled; Program reports a player in this state as starting.
            player.enabled = false;
            player.leftRightDistance = 5;
            player.roate = true;
            // DeadBody and Trail start hidden, Body and its Wheel shown; roatePart is the Wheel.
            Make("DeadBody", body.transform, active: false);
            player.activeBody = Make("Body", body.transform);
            player.roatePart = Make("Wheel", player.activeBody.transform);
            Make("Trail", body.transform, active: false);
            GameObject reset = Make("Reset", body.transform);
            // The Reset trigger spans y -0.5 to 1, half a unit lower than the body box.
            Box(reset, new Vector3(0, 0.25f, 0), new Vector3(1, 1.5f, 1), true);
            player.resetPlayer = reset.AddComponent<ResetPlayer>();
            // The back-reference lets ResetPlayer reach the MyPlayer it belongs to.
            player.resetPlayer.player = player;
            player.arBoostParticles = Make("ArrowBoostParticles", body.transform, active: false);
            player.boostParticles = Make("BoostParticles", body.transform, active: false);
            player.changePartPos = body.transform;
            player.perfect = perfect;
            player.starExplosion = stars;
            player.feveCollectPart = feverCollect;
            player.scoreManager = score;
            player.levelManager = level;
            player.boostManager = boost;
            player.GM = gm;
            player.audioSource = body.AddComponent<AudioSource>();
            player.swipeSound = new AudioClip();
            player.distanceFillImage = distanceFill;
            player.txtDistance = distance;
            player.flag = flag;
            player.tempPosition = tempPosition;
            Players[i] = player;
            characters.players[i] = body;
            targets[i] = body.transform;
        }
        // GameManager and LevelManager get the GameObject array, while ScoreManager, BoostManager
        // and the generator share the very same Players array.
        gm.player = level.player = characters.players;
        gm.generator = generator;
        score.myPlayers = boost.myPlayers = generator.players = Players;
        level.scorManager = score;
        level.boostManager = boost;

        // The camera starts 6 above the roof top and 10 behind the players' z of 3.
        GameObject camera = Make("Main Camera", null, 0, RoofTop + 6, -7);
        // It is given all three character transforms, not just one.
        camera.AddComponent<CameraMovement>().target = targets;
        level.cameraMovement = camera;
        // Parented to the camera, so it moves with it; with the camera unrotated at its start spot
        // the detector sits at z -37 and y 12.244, 40 behind the players.
        GameObject detectorObject = Make("CollisionDetector", camera.transform, 0, -20, -30);
        // In Unity a trigger reports contacts only when one of the two colliders has a Rigidbody;
        // the track pieces have none, so the detector carries a kinematic one.
        detectorObject.AddComponent<Rigidbody>().isKinematic = true;
        // A trigger 16 wide and 30 high, a wall across the track.
        Box(detectorObject, Vector3.zero, new Vector3(16, 30, 1), true);
        CollisionDetector detector = detectorObject.AddComponent<CollisionDetector>();
        detector.generator = generator;
        detector.baseEnironment = ground;
        detector.boostManager = boost;
        // LevelCompleteEffect rides with the camera, hidden at start.
        Make("LevelCompleteEffect", camera.transform, active: false);
    }

    /// <summary>
    /// 32 track pieces of one building set. Half-lengths run 8 to 14; every piece has a letter, a
    /// Perfect marker just past its roof's end and two colour tiles; some have coins, a colour
    /// changer, the five-letter group or (from the eighth kind on) an arrow.
    /// </summary>
    static GameObject[] PieceSet(int set, Material[] playerMats)
    {
        GameObject[] pieces = new GameObject[32];
        for (int i = 0; i < 32; i++)
        {
            // i % 4 picks the half-length: i = 0, 1, 2, 3 give 8, 10, 12, 14, and the pattern
            // repeats every four pieces.
            int half = 8 + i % 4 * 2;
            GameObject root = Make("Part" + set + "_" + i);
            EnvironmentPart part = root.AddComponent<EnvironmentPart>();
            part.partNumber = half;
            // The roof box is centred at half the roof height, so it spans y 0 to RoofTop and z
            // -half to +half (-10 to 10 for half 10); it is solid and tagged Building, which
            // RoofsAhead looks for.
            Box(Make("Roof", root.transform, tag: "Building"), new Vector3(0, RoofTop / 2, 0), new Vector3(4, RoofTop, 2 * half), false);
            // Pieces with i % 3 == 1, 11 of the 32, get a hidden Changer gate with a trigger 3
            // high; the rest get an Other placeholder, so every piece has a child in this spot.
            if (i % 3 == 1)
            {
                GameObject gate = Make("Changer", root.transform, 0, RoofTop, 0, "Changer", false);
                Box(gate, new Vector3(0, 1.5f, 0), new Vector3(4, 3, 0.5f), true);
                Make("Gate", gate.transform).AddComponent<MeshRenderer>();
            }
            else Make("Other", root.transform);
            // The single letter sits 0.3 of the half-length ahead of the centre: z 3 for half 10.
            Letter(root.transform, half * 0.3f);
            if (i % 3 == 2)
            {
                // Pieces with i % 3 == 2, 10 of the 32, get five letters 3 apart starting 2 past
                // the roof's back end: for half 10, z -8, -5, -2, 1 and 4.
                Transform group = Make("AllFever", root.transform).transform;
                for (int k = 0; k < 5; k++) Letter(group, 2 - half + 3 * k);
            }
            else Make("Other", root.transform);
            // The colours array keeps this order: the Perfect tile 1.2 past the roof's front end
            // (z 11.2 for half 10), then colour tiles at -half/2 and +half/2 (z -5 and 5).
            part.colors = new[]
            {
                Tile("Perfect", root.transform, half + 1.2f, new Vector3(4, 1, 0.4f), playerMats),
                Tile("Color", root.transform, -half / 2f, new Vector3(3, 1, 1), playerMats),
                Tile("Color", root.transform, half / 2f, new Vector3(3, 1, 1), playerMats),
            };
            // Odd i, 16 of the 32, get three coins 2 apart from 1.5 past the back end, half a unit
            // above the roof: for half 10, z -8.5, -6.5 and -4.5.
            if (i % 2 == 1)
                for (int k = 0; k < 3; k++)
                {
                    GameObject coin = Make("Coin", root.transform, 0, RoofTop + 0.5f, 1.5f - half + 2 * k, "Coin");
                    Box(coin, Vector3.zero, Vector3.one, true);
                    coin.AddComponent<Coin>();
                }
            // Only i = 7, 15, 23 and 31 match; all have i % 4 == 3, so each arrow sits on a
            // half-14 roof at z 11, 3 short of its front end.
            if (i % 8 == 7)
            {
                GameObject arrow = Make("Arrow", root.transform, 0, RoofTop + 0.5f, half - 3, "Arrow");
                Box(arrow, Vector3.zero, Vector3.one, true);
                arrow.AddComponent<ArrowBoost>();
            }
            // The set keeps Host.Prefab's returns, in index order.
            pieces[i] = Host.Prefab(root);
        }
        return pieces;
    }

    static void Letter(Transform parent, float z)
    {
        // Letters start hidden and tagged Fever, standing on the roof with a 2 by 1.5 by 1
        // trigger; the Mesh child carries an empty MeshFilter and MeshRenderer.
        GameObject letter = Make("Letter", parent, 0, RoofTop, z, "Fever", false);
        Box(letter, new Vector3(0, 0.75f, 0), new Vector3(2, 1.5f, 1), true);
        GameObject mesh = Make("Mesh", letter.transform);
        mesh.AddComponent<MeshFilter>();
        mesh.AddComponent<MeshRenderer>();
    }

    static ColorObjec Tile(string tag, Transform parent, float z, Vector3 size, Material[] playerMats)
    {
        // The tag doubles as the object's name: Perfect or Color.
        GameObject tile = Make(tag, parent, 0, RoofTop, z, tag);
        Box(tile, new Vector3(0, 0.5f, 0), size, true);
        ColorObjec colorObject = tile.AddComponent<ColorObjec>();
        colorObject.colorMats = playerMats;
        // The Mesh child's renderer starts disabled, so a fresh tile draws nothing.
        Make("Mesh", tile.transform).AddComponent<MeshRenderer>().enabled = false;
        return colorObject;
    }

    static GameObject Make(string name, Transform parent = null, float x = 0, float y = 0, float z = 0, string tag = "Untagged", bool active = true)
    {
        // Every object gets a tag, Untagged by default.
        GameObject go = new GameObject(name) { tag = tag };
        if (parent != null) go.transform.parent = parent;
        // Set after parenting, so x, y and z are relative to the parent, or to the world when
        // there is none.
        go.transform.localPosition = new Vector3(x, y, z);
        // Deactivated last, after name, tag and position are in place.
        go.SetActive(active);
        return go;
    }

    static GameObject Button(string name, Transform parent, UnityAction onClick, bool active = true)
    {
        GameObject go = Make(name, parent, active: active);
        go.AddComponent<Image>();
        Button button = go.AddComponent<Button>();
        // A null onClick leaves the button without a listener, for the caller to wire itself, as
        // is done for Watch.
        if (onClick != null) button.onClick.AddListener(onClick);
        return go;
    }

    static Text Label(string name, Transform parent)
    {
        return Make(name, parent).AddComponent<Text>();
    }

    static void Box(GameObject go, Vector3 center, Vector3 size, bool trigger)
    {
        BoxCollider box = go.AddComponent<BoxCollider>();
        box.center = center;
        box.size = size;
        box.isTrigger = trigger;
    }

    static GameObject Effect(string name)
    {
        // Effects are bare, unparented objects with nothing but a name.
        return Host.Prefab(new GameObject(name));
    }

    static T[] Blank<T>(int count) where T : UnityEngine.Object, new()
    {
        T[] assets = new T[count];
        // Each slot gets a fresh asset from the parameterless constructor the constraint demands,
        // so no two slots share an instance.
        for (int i = 0; i < count; i++) assets[i] = new T();
        return assets;
    }

    /// <summary>
    /// An inspector value of a private serialized field.
    /// </summary>
    static void Set(object target, string field, object value)
    {
        // GetField finds only non-public instance fields, so a wrong or public name makes it
        // return null and the SetValue call throw NullReferenceException.
        target.GetType().GetField(field, BindingFlags.Instance | BindingFlags.NonPublic).SetValue(target, value);
    }

    /// <summary>
    /// Clicks the named button, as a tap would: only while it is enabled and shown.
    /// </summary>
    public static bool Click(string name)
    {
        // Only the first enabled button whose name matches, ignoring case, is invoked; false means
        // none matched.
        foreach (Button button in UnityEngine.Object.FindObjectsOfType<Button>())
            if (button.enabled && string.Equals(button.name, name, StringComparison.OrdinalIgnoreCase))
            {
                button.onClick.Invoke();
                return true;
            }
        return false;
    }

    public static void Wait(float seconds)
    {
        // The step count is seconds / FrameTime rounded to the nearest whole frame: 1 gives 30
        // steps, 0.02 gives 0.6 and so 1 step, 0.01 gives 0.3 and so none; zero or negative
        // seconds run nothing.
        for (int i = 0; i < Mathf.RoundToInt(seconds / FrameTime); i++) Host.Step(FrameTime);
    }

    /// <summary>
    /// Holds the key for one frame.
    /// </summary>
    public static void Press(KeyCode key)
    {
        // The key is held first so the frame that follows sees it.
        Host.HoldKey(key);
        Host.Step(FrameTime);
    }

    /// <summary>
    /// Holds one touch in the given phase for one frame.
    /// </summary>
    public static void Touch(Vector2 position, TouchPhase phase)
    {
        // One call is one frame, so a swipe needs a separate call for each phase.
        Host.HoldTouch(position, phase);
        Host.Step(FrameTime);
    }

    /// <summary>
    /// The roofs (lane, start z, end z) not yet behind the given z, nearest first.
    /// </summary>
    public static List<(int lane, float start, float end)> RoofsAhead(float z)
    {
        List<(int, float, float)> roofs = new List<(int, float, float)>();
        foreach (BoxCollider box in UnityEngine.Object.FindObjectsOfType<BoxCollider>())
        {
            Vector3 p = box.transform.position;
            // Only boxes tagged Building or Optional count, and a roof is kept while its far end
            // is strictly ahead of z: a roof from 40 to 60 is kept at z 55 and dropped at z 60.
            if ((box.tag == "Building" || box.tag == "Optional") && p.z + box.size.z / 2 > z)
                roofs.Add(((int)Math.Round(p.x), p.z - box.size.z / 2, p.z + box.size.z / 2));
        }
        // Sorted by start so the nearest roof comes first.
        roofs.Sort((a, b) => a.Item2.CompareTo(b.Item2));
        return roofs;
    }
}
