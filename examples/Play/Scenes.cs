/*
 * Builds the game's scenes and prefabs in code, using the game's components set to the values the
 * scenes need, with blank art and one-second silent clips. Setup resets the host world, registers
 * the audio clips, and registers factories for the player cars, motorbikes, AI cars and the time
 * pickup. Play, Menu, Ads and Promo each hand Host.Load a builder for one scene; Play and Menu
 * share Road for the track and for the objects that follow the player. Make, Box, Inactive and Ui
 * are the small builders all of these use, and each returns its object so calls can be nested.
 */
using System;
using System.IO;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// The engine's part: placeholders of the game's scenes and prefabs, built in code with the
/// components of src/ and their inspector values, and blank art.
/// </summary>
public static class Scenes
{
    /// <summary>
    /// The four lane centres are 3.5 apart and symmetric about zero. A lane's index is both its
    /// Lanes entry and the atWhichWay value of the spawn point in that lane.
    /// </summary>
    public static readonly float[] Lanes = { -5.25f, -1.75f, 1.75f, 5.25f };

    /// <summary>A new world with the game's assets and prefabs, its data kept in dataFolder.</summary>
    public static void Setup(string dataFolder)
    {
        // Must come first: clips and prefabs registered before a reset would not be in the new
        // world.
        Host.Reset(dataFolder);
        foreach (string clip in new[] { ResourcePathLc.Bugatti_Veyron_Clip, ResourcePathLc.Gear_Shift_Clip, ResourcePathLc.Moca_Clip,
            ResourcePathLc.NearMiss_Clip, ResourcePathLc.Brake_Clip, ResourcePathLc.Crash_Clip, ResourcePathLc.FuelSpeedUp_Clip,
            ResourcePathLc.CarHorn0_Clip, ResourcePathLc.CarHorn1_Clip, ResourcePathLc.Bg_Clip, ResourcePathLc.Btn_Clip, ResourcePathLc.ClockTicking_Clip })
            Host.Asset(clip, AudioClip.Create(Path.GetFileName(clip), 44100, 1, 44100, false));
        for (int id = 0; id < GameDataLc.carName.Length; id++)
        {
            // The copy gives each lambda its own id; the for variable is one variable shared by
            // every iteration, so capturing it would give each factory the final loop value.
            int car = id;
            Host.Prefab(ResourcePathLc.PlayerCar_Pref + id, () => Vehicle("CarOK" + car, GameTypeLc.Car, car));
            Host.Prefab(ResourcePathLc.PlayerMoto_Pref + id, () => Vehicle("Moto" + car, GameTypeLc.Moto, car));
        }
        // Registers AI prefabs with suffixes 0 to 18, all built by the same AiCar method.
        for (int i = 0; i < 19; i++) Host.Prefab(ResourcePathLc.AiCar_Pref + i, AiCar);
        Host.Prefab(ResourcePathLc.AddTime_Pref, () =>
        {
            // The pickup carries the AddTime tag and a 3-unit trigger cube.
            GameObject addTime = Make("AddTime", null, 0, 0, 0, TagLc.AddTime);
            addTime.AddComponent<Rigidbody>();
            Box(addTime, 3, 3, 3, true);
            addTime.AddComponent<AddTimeLc>();
            return addTime;
        });
    }

    /// <summary>
    /// The tag is set as the object is created; with a null parent the object stays at the root and
    /// its local position is also its world position.
    /// </summary>
    public static GameObject Make(string name, Transform parent = null, float x = 0, float y = 0, float z = 0, string tag = "Untagged")
    {
        var go = new GameObject(name) { tag = tag };
        go.transform.SetParent(parent);
        go.transform.localPosition = new Vector3(x, y, z);
        return go;
    }

    static BoxCollider Box(GameObject go, float x, float y, float z, bool trigger)
    {
        BoxCollider box = go.AddComponent<BoxCollider>();
        box.size = new Vector3(x, y, z);
        box.isTrigger = trigger;
        return box;
    }

    /// <summary>
    /// Returns the object it deactivates, so an object can be built and hidden in one expression.
    /// </summary>
    static GameObject Inactive(GameObject go)
    {
        go.SetActive(false);
        return go;
    }

    /// <summary>
    /// Creates a child object named after the UI element and returns the component rather than the
    /// object.
    /// </summary>
    static T Ui<T>(string name, Transform parent) where T : Component, new() => Make(name, parent).AddComponent<T>();

    /// <summary>A player car (Cars/CarOK{id}) or motorbike (Motos/Moto{id}).</summary>
    static GameObject Vehicle(string name, GameTypeLc type, int id)
    {
        bool moto = type == GameTypeLc.Moto;
        GameObject root = Make(name, null, 0, 0, 0, TagLc.Player);
        root.AddComponent<Rigidbody>().mass = 1500;
        // The collision box is 0.8 by 1.5 by 2.2 for a motorbike and 2 by 1.5 by 4.5 for a car.
        Box(root, moto ? 0.8f : 2, 1.5f, moto ? 2.2f : 4.5f, false);
        CarControllerLineLc controller = root.AddComponent<CarControllerLineLc>();
        controller.gameType = type;
        // The body curve rises from 0 to 0.05 at 0.7 and falls back to 0 at 1.4.
        controller.bodyAnimationCurve = new AnimationCurve(new Keyframe(0, 0), new Keyframe(0.7f, 0.05f), new Keyframe(1.4f, 0));
        // Button steering runs from 0.3 at time 0 to full strength at time 1.
        controller.btnSteerAnimationCurve = new AnimationCurve(new Keyframe(0, 0.3f), new Keyframe(1, 1));
        root.AddComponent<CarControllerLineAudioLc>().engineClip = Resources.Load(ResourcePathLc.Bugatti_Veyron_Clip) as AudioClip;

        Transform body = Make("Body", root.transform).transform;
        // The flame sits 2.5 behind the body and starts hidden.
        Inactive(Make("Flame", body, 0, 0.5f, -2.5f));
        Make("Needle", Make("Dashboard", body, 0, 1, 1).transform).AddComponent<PointLc>().endZ = -270;
        foreach (int side in new[] { -1, 1 })
        {
            // One spark trigger on each side, 0.5 out from the centre on a motorbike and 1.1 on a
            // car; each gets its own Spark child.
            GameObject sparkTrigger = Make(side < 0 ? "SparkL" : "SparkR", body, side * (moto ? 0.5f : 1.1f));
            Box(sparkTrigger, 0.4f, 1, moto ? 2 : 4, true);
            sparkTrigger.AddComponent<TriggerCarSparkLc>().spark = Make("Spark", sparkTrigger.transform);
        }
        Transform poses = Make("CameraPoses", root.transform).transform;
        // The in-car camera pose is 0.2 further forward on a car than on a motorbike.
        Make("CameraInCarPos", poses, 0, 1.2f, moto ? 0 : 0.2f);
        Make("CameraBehindPos", poses, 0, 2.5f, -6);
        Make("CameraStartGamePos", poses, 0, 5, -12);
        GameObject camera = Make("Camera", Make("CameraContainer", root.transform).transform);
        camera.AddComponent<Camera>();
        if (moto)
        {
            // Odd ids get the alternate steering and camera components: motorbike 3 uses
            // MotoSteeringWheelLc1 and MotoCameraLc1, motorbike 2 the plain ones.
            bool alt = id % 2 == 1;
            body.gameObject.AddComponent<MotoBodyLc>();
            Make("Head", Make("Rider", body).transform, 0, 1.4f).AddComponent<MotoHeadLc>();
            GameObject bars = Make("Bars", body, 0, 1, 0.8f);
            if (alt) { bars.AddComponent<MotoSteeringWheelLc1>(); camera.AddComponent<MotoCameraLc1>(); }
            else { bars.AddComponent<MotoSteeringWheelLc>(); camera.AddComponent<MotoCameraLc>(); }
        }
        else
        {
            // Cars get a driver with an Animator plus the animation and hand controllers;
            // motorbikes get none of these.
            Make("Driver", body).AddComponent<Animator>();
            root.AddComponent<CarControllerLineAnimLc>();
            root.AddComponent<HandAniController>();
        }
        return root;
    }

    static GameObject AiCar()
    {
        GameObject root = Make("CarAI", null, 0, 0, 0, TagLc.AI);
        root.AddComponent<Rigidbody>().mass = 1500;
        Box(root, 2, 1.5f, 4.5f, false);
        root.AddComponent<AiCarControllerLineLc>();
        // The light objects sit at Body/Car/body_LOD0, with stops, turn_left and turn_right
        // beneath it.
        Transform lights = Make("body_LOD0", Make("Car", Make("Body", root.transform).transform).transform).transform;
        foreach (string light in new[] { "stops", "turn_left", "turn_right" }) Make(light, lights);
        return root;
    }

    /// <summary>The road, lanes, player spawn, and what follows the player: spawn points, the hide trigger, walls.</summary>
    static void Road(params int[] spawnLanes)
    {
        // Four road pieces, 100 apart, cover the 400 set as the road distance.
        RoadManagerLc road = Make("Road").AddComponent<RoadManagerLc>();
        road.distance = 400;
        road.roads = new Transform[4];
        for (int i = 0; i < 4; i++)
        {
            road.roads[i] = Make("Road" + i, road.transform, 0, 0, i * 100).transform;
            // Each piece has a 20-wide trigger at its far end, 100 along from its start.
            Box(Make("NextRoad", road.roads[i], 0, 0, 100), 20, 10, 1, true).gameObject.AddComponent<TriggerNextRoadLc>();
        }
        road.roadXPoses = new Transform[Lanes.Length];
        for (int i = 0; i < Lanes.Length; i++) road.roadXPoses[i] = Make("Lane" + i, road.transform, Lanes[i]).transform;
        // The player's start point is 50 along the road.
        road.playerPos = Make("PlayerPos", road.transform, 0, 0, 50).transform;

        // The follow group starts at z 50, level with the player's start; its children are placed
        // relative to it.
        Transform follow = Make("FollowPlayer", null, 0, 0, 50).transform;
        Make("SpawnTime", follow, 0, 0, 120);
        // Each index picks a Lanes entry and becomes the spawn's atWhichWay; an index outside 0 to
        // 3 throws.
        foreach (int lane in spawnLanes)
        {
            // Lane spawns sit 150 ahead and the time spawn 120 ahead, while the hide trigger lies
            // 30 behind.
            GameObject spawn = Make("Spawn" + lane, follow, Lanes[lane], 0, 150);
            Box(spawn, 3, 3, 10, true);
            spawn.AddComponent<SpawnRectLc>().atWhichWay = lane;
        }
        GameObject hide = Make("Hide", follow, 0, 0, -30, TagLc.HideAddTime);
        Box(hide, 40, 10, 2, true);
        hide.AddComponent<TriggerHideLc>();
        // The walls stand at 7.5 on each side, just outside the outer lane centres at 5.25.
        foreach (int side in new[] { -1, 1 }) Box(Make("Wall", follow, side * 7.5f, 0, 0, TagLc.Wall), 1, 3, 60, false);
    }

    /// <summary>The play scene: a run with the mode, vehicle and car that GameMgrLc and CarManagerLc hold.</summary>
    public static void Play() => Host.Load(() =>
    {
        // The play road spawns traffic in all four lanes.
        Road(0, 1, 2, 3);
        Make("AndroidRecMsg").AddComponent<AndroidRecMsg>();
        GameObject manager = Make("GameManager");
        manager.AddComponent<GameUpdateLc>();
        manager.AddComponent<GameOverLc>();
        manager.AddComponent<AudioManagerInPlayLc>();
        // The near-miss trigger is 7 wide, 2 high and 5 long.
        Box(Make("NearMiss"), 7, 2, 5, true).gameObject.AddComponent<TriggerNearMissLc>();

        Transform canvas = Make("Canvas").transform;
        PlayPanel play = Make("PlayPanel", canvas).AddComponent<PlayPanel>();
        play.panelObj = Make("Play", play.transform);
        // These names match ViewEvent members, which PlayPanel parses from each clicked object's
        // name, and they are the names Program finds by.
        foreach (string button in new[] { "Throttle", "Brake", "Full", "Left", "Right", "Pause", "CameraChange", "Horn" })
            Ui<Button>(button, play.panelObj.transform);
        foreach (string text in new[] { "Speed", "Score", "Distance", "Time" }) Ui<Text>(text, play.panelObj.transform);
        // The pop-up scores and the time icon start hidden; PlayPanel switches them on when
        // needed.
        Inactive(Ui<Text>("LeftScore", play.panelObj.transform).gameObject);
        Inactive(Ui<Text>("RightScore", play.panelObj.transform).gameObject);
        Inactive(Ui<Image>("AddTime", play.panelObj.transform).gameObject);
        FristTs tip = Make("FristTs", canvas).AddComponent<FristTs>();
        tip.btnOk = Ui<Button>("Ok", tip.transform);
        // The tip is built hidden and handed to the panel, which shows it only on a first run.
        play.fristTs = Inactive(tip.gameObject);

        OverPanel over = Make("OverPanel", canvas).AddComponent<OverPanel>();
        over.panelObj = Inactive(Make("Over", over.transform));
        foreach (string text in new[] { "Score", "Distance", "NearMiss", "HighSpeed", "WrongWay" })
            Ui<Text>(text, over.panelObj.transform);
        // Broken and ContinueView are both built active, but inside the hidden Over object, so
        // neither shows until ShowResult switches one off.
        Make("Broken", over.panelObj.transform);
        Ui<Button>("Continue", Make("ContinueView", over.panelObj.transform).transform);

        PauseViewPresenter pause = Make("PausePanel", canvas).AddComponent<PauseViewPresenter>();
        pause.panelObj = Inactive(Make("Pause", pause.transform));
        Ui<Button>("Resume", pause.panelObj.transform);
        // The countdown hangs off the canvas, not the pause panel, so it can show after that panel
        // is hidden.
        pause.pauseAni = Make("PauseAni", canvas).AddComponent<PauseAniLc>();
        pause.pauseAni.countText = Ui<Text>("Count", pause.pauseAni.transform);
        Inactive(pause.pauseAni.gameObject);
    });

    /// <summary>The menu scene: the intro ride with traffic beside it, and the showroom pieces.</summary>
    public static void Menu() => Host.Load(() =>
    {
        // The menu ride spawns traffic only in the outer lanes, 0 and 3.
        Road(0, 3);
        Make("Music").AddComponent<LoadLevelUnDestroyLc>();
        Make("Intro").AddComponent<GameUpdateUiAnimLc>();
        // The showroom pieces stand at x 100 and 110, away from the road.
        GameObject showCar = Make("ShowCar", null, 100, 0, 0);
        showCar.AddComponent<CarRotate>().speed = 20;
        var paint = new Material();
        // The paint is set through _DiffuseColor to red (0.8, 0.1, 0.1); Program prints the
        // initColor it reads back.
        paint.SetColor("_DiffuseColor", new Color(0.8f, 0.1f, 0.1f));
        showCar.AddComponent<CarPaintMaterialLc>().carPoint = new[] { paint };
        InputRotate turntable = Make("Turntable").AddComponent<InputRotate>();
        // The drag on Turntable turns the Podium through rotateObj, so Program reads the Podium's
        // angle.
        turntable.rotateObj = Make("Podium", null, 100).transform;
        Make("PassingCar", null, 110).AddComponent<MoveCarLc>();
    });

    /// <summary>The AdsTest scene: its buttons, the Java side's receiver, the ad on resume and the logs.</summary>
    public static void Ads() => Host.Load(() =>
    {
        Make("AndroidRecMsg").AddComponent<AndroidRecMsg>();
        AdsTest test = Make("AdsTest").AddComponent<AdsTest>();
        // The buttons are wired in code to AdsTest's handlers, so the clicks in Program reach
        // them.
        Ui<Button>("FullAds", test.transform).onClick.AddListener(test.FullAdsBtn);
        Ui<Button>("RewardAds", test.transform).onClick.AddListener(test.RewardAdsBtn);
        Make("AdsFromResume").AddComponent<AdsFromResume>();
        Make("Logs").AddComponent<LogsLc>();
        Log log = Make("Log").AddComponent<Log>();
        log.text = Ui<Text>("Text", log.transform);
    });

    /// <summary>The promotion banner, with blank art for the default game image and the close button.</summary>
    public static void Promo() => Host.Load(() =>
    {
        LcAds ads = Make("LcAds").AddComponent<LcAds>();
        ads.gameImg = new Texture2D(120, 120) { name = "GameImg" };
        // Blank textures, 120 by 120 and 45 by 46, take the place of the default game image and
        // the close button.
        ads.gameClose = new Texture2D(45, 46) { name = "Close" };
    });

    /// <summary>The stand-in promotion server's list, in stubs/promo.</summary>
    public static string PromoList()
    {
        // Walks up from the program's folder towards the root and returns a file URI for the first
        // stubs/promo/WL.xml it finds; if no folder has one, it throws FileNotFoundException.
        for (var dir = new DirectoryInfo(AppContext.BaseDirectory); dir != null; dir = dir.Parent)
            if (File.Exists(Path.Combine(dir.FullName, "stubs", "promo", "WL.xml")))
                return new Uri(Path.Combine(dir.FullName, "stubs", "promo", "WL.xml")).ToString();
        throw new FileNotFoundException("stubs/promo/WL.xml");
    }
}
