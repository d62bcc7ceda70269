/*
 * Plays the driving scene through World.Run and the Host input helpers and checks the vehicle
 * against its data and its HUD. The areas covered are stats loaded from GameDataLc, throttle,
 * brake, nitro, steering and gears, and traffic per game mode. Scoring, wrong-side time, crashes,
 * the timer mode with pickups and continue, road recycling, camera views, pause countdowns, sounds
 * and animated parts are also covered. Buttons are pressed and released by GameObject name, and
 * time advances through World.Frames, with 60 frames counted as one second as the throttle and
 * speed-score tests rely on. Many checks use ranges because the values come from per-frame
 * integration.
 */
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class PlayTests
{
    /// <summary>
    /// Hold presses a named on-screen button and Let releases it; between the two calls the button
    /// counts as held for every frame run.
    /// </summary>
    static void Hold(string button) => Host.Press(GameObject.Find(button));
    static void Let(string button) => Host.Release(GameObject.Find(button));
    static string HudText(string name) => GameObject.Find(name).GetComponent<Text>().text;

    [Fact]
    public void RunStartsWithTheChosenVehicleAndItsFigures()
    {
        World.New();
        CarManagerLc cars = CarManagerLc.Instance();
        // Choosing cars[3] before it is owned leaves the current car at id 0. After Owned(car3),
        // the same choice sticks.
        cars.CurrentCar = cars.cars[3];
        Assert.Equal(0, cars.CurrentCar.id);
        new GameImp().Owned(GameImp.car3);
        cars.CurrentCar = cars.cars[3];
        GameMgrLc.gameType = GameTypeLc.Car;
        Scenes.Play();
        Host.Frame();
        CarControllerLineLc car = PlayerCarsInPlayLc.Instance().playerCar;
        Assert.Equal("CarOK3(Clone)", car.name);
        // Each figure comes from the [3, 0, 2] entries of GameDataLc. Engine and brake
        // acceleration are the car's value relative to car 0, scaled by 3000/1500 and 8500/1500.
        // For example, a car with twice car 0's acceleration gets an engine value of 4.
        Assert.Equal(GameDataLc.carMaxSpeed[3, 0, 2], car.maxSpeedFromAcc);
        Assert.Equal(GameDataLc.carNos[3, 0, 2], car.fuelSpeedUpAccTime, 3);
        Assert.Equal(3000 * GameDataLc.carAcc[3, 0, 2] / GameDataLc.carAcc[0, 0, 2] / 1500, car.speedUpEngineAcc, 3);
        Assert.Equal(8500f * GameDataLc.carBrake[3, 0, 2] / GameDataLc.carBrake[0, 0, 2] / 1500, car.speedDownBrakeAcc, 3);
        Assert.True(PlayerManagerLc.Instance().player.IsPlayed);
    }

    [Fact]
    public void ThrottleCoversItsSpeedInKmhOverASecond()
    {
        CarControllerLineLc car = World.Run(GameModeLc.One);
        float z = car.transform.position.z;
        Hold("Throttle");
        // One second of throttle from the start takes the speed to about 35.2 and covers about 8.8
        // units in z. The HUD shows the speed as the whole number 35.
        World.Frames(60);
        Assert.InRange(car.speed, 35.1f, 35.3f);
        Assert.InRange(car.transform.position.z - z, 8.7f, 8.9f);
        Assert.Equal("35", HudText("Speed"));
    }

    [Fact]
    public void BrakeAndNitroFollowTheirHeldButtons()
    {
        CarControllerLineLc car = World.Run(GameModeLc.One);
        // From 100, one second of braking leaves about 64.6. One second of nitro then raises it to
        // about 85.6, while the nitro time falls to about 1.5.
        car.speed = 100;
        Hold("Brake");
        World.Frames(60);
        Let("Brake");
        Assert.InRange(car.speed, 64.3f, 64.9f);
        Hold("Full");
        World.Frames(60);
        Assert.InRange(car.speed, 85.3f, 85.9f);
        Assert.InRange(car.fuelSpeedUpAccTime, 1.49f, 1.51f);
        // Two more seconds of held nitro use up the remaining time. After release, the nitro time
        // refills to about 0.1 in one second.
        World.Frames(120);
        Assert.Equal(0, car.fuelSpeedUpAccTime);
        Let("Full");
        World.Frames(60);
        Assert.InRange(car.fuelSpeedUpAccTime, 0.09f, 0.11f);
    }

    [Fact]
    public void SteeringFollowsTheButtonsOrTheTilt()
    {
        CarControllerLineLc car = World.Run(GameModeLc.One);
        float x = car.transform.position.x;
        Hold("Right");
        World.Frames(30);
        Let("Right");
        Assert.True(car.transform.position.x > x + 0.2f);
        x = car.transform.position.x;
        // Under gyro control the tilt wins over the held right button: steerInput is -1 and the
        // car moves left by more than 0.2.
        GameMgrLc.Instance().game.Control = ControlLc.Gyro;
        Host.Tilt(-0.2f);
        Hold("Right");
        World.Frames(30);
        Assert.Equal(-1, car.steerInput);
        Assert.True(car.transform.position.x < x - 0.2f);
    }

    [Fact]
    public void GearsShiftWithSpeedAndNeverDropBelowFirst()
    {
        CarControllerLineLc car = World.Run(GameModeLc.One, GameTypeLc.Car);
        Animator animator = car.GetComponentInChildren<Animator>();
        Hold("Throttle");
        // At 100 the car stays in first gear with no shift. Jumping to 190 selects second, flags a
        // shift and sets the animator's GearShift bool.
        car.speed = 100;
        World.Frames(1);
        Assert.Equal(1, car.gear);
        Assert.False(car.isChangeGear);
        car.speed = 190;
        World.Frames(1);
        Assert.Equal(2, car.gear);
        Assert.True(car.isChangeGear);
        Assert.True(animator.GetBool("GearShift"));
        // After 90 frames the shift flag is cleared and the GearShift sound is playing. At 30 the
        // gear drops back to first within two frames.
        World.Frames(90);
        Assert.False(car.isChangeGear);
        Assert.True(World.Playing(car, "GearShift"));
        car.speed = 30;
        World.Frames(2);
        Assert.Equal(1, car.gear);
    }

    [Fact]
    public void TrafficSpawnsPerMode()
    {
        // Mode One spawns only same-direction traffic facing forward, with a yaw under 1 degree.
        World.Run(GameModeLc.One);
        World.Frames(360);
        var ai = AiCarsInPlayLc.Instance().aiCars;
        Assert.NotEmpty(ai);
        Assert.All(ai, c => Assert.True(c.direction && c.transform.eulerAngles.y < 1));

        // In mode Two, oncoming cars run on the side chosen by is01WayRunReverse: negative x when
        // it is true, otherwise non-negative x. They face backwards at about 180 degrees.
        World.Run(GameModeLc.Two);
        World.Frames(360);
        ai = AiCarsInPlayLc.Instance().aiCars;
        bool reverse = AiCarsInPlayLc.Instance().is01WayRunReverse;
        Assert.Contains(ai, c => !c.direction);
        Assert.All(ai, c => Assert.Equal(!c.direction, reverse == c.transform.position.x < 0));
        Assert.All(ai.Where(c => !c.direction), c => Assert.InRange(c.transform.eulerAngles.y, 179, 181));
    }

    [Fact]
    public void TrafficStopsWhenNoCarIsNearAhead()
    {
        CarControllerLineLc car = World.Run(GameModeLc.One);
        // An AI car 3.5 to the side and 100 ahead keeps traffic moving at 50. Moved 150 further
        // out, it turns the static canMove flag off and its speed is set to startSpeed.
        AiCarControllerLineLc ai = World.AiCar(car, 3.5f, 100);
        AiCarsInPlayLc.Instance().aiCars.Add(ai);
        World.Frames(10);
        Assert.True(AiCarControllerLineLc.canMove);
        Assert.Equal(50, ai.speed);
        ai.transform.position += new Vector3(0, 0, 150);
        World.Frames(10);
        Assert.False(AiCarControllerLineLc.canMove);
        Assert.Equal(CarControllerLineLc.startSpeed, ai.speed);
    }

    [Fact]
    public void ClosePassScoresOnItsSideButNotInModeNo()
    {
        CarControllerLineLc car = World.Run(GameModeLc.One);
        Hold("Throttle");
        // At 120 the player passes an AI car that starts 8 ahead on the right within a second.
        // This earns one near miss, one overtake and a +100 label on the right side only, with the
        // NearMiss sound on the game manager. The label is gone a second later.
        car.speed = 120;
        World.AiCar(car, 3.5f, 8);
        World.Frames(60);
        Assert.Equal(1, car.nearMiss);
        Assert.Equal(1, car.overtakeCount);
        Assert.Equal("+100", HudText("RightScore"));
        Assert.Null(GameObject.Find("LeftScore"));
        Assert.True(World.Playing(GameObject.Find("GameManager").transform, "NearMiss"));
        World.Frames(60);
        Assert.Null(GameObject.Find("RightScore"));

        // In mode No the same pass, on the left side, scores no near miss.
        car = World.Run(GameModeLc.No);
        car.speed = 120;
        World.AiCar(car, -3.5f, 8);
        World.Frames(60);
        Assert.Equal(0, car.nearMiss);
    }

    [Fact]
    public void SpeedScoresThirtyOrFiftyPerSecond()
    {
        CarControllerLineLc car = World.Run(GameModeLc.One);
        Hold("Throttle");
        // Each speed runs for half a second: 40 earns nothing, 60 earns 15 (30 per second) and 100
        // earns 25 (50 per second). Scores are compared to whole points.
        foreach ((float speed, float points) in new[] { (40f, 0f), (60f, 15f), (100f, 25f) })
        {
            car.speed = speed;
            float before = car.score;
            World.Frames(30);
            Assert.Equal(points, car.score - before, 0);
        }
    }

    [Fact]
    public void WrongSideTimeCountsInModeTwoPastTheMargin()
    {
        CarControllerLineLc car = World.Run(GameModeLc.Two);
        Transform[] lanes = RoadManagerLc.Instance.roadXPoses;
        bool reverse = AiCarsInPlayLc.Instance().is01WayRunReverse;
        // The wrong-side boundary sits half a lane spacing in from an outer lane. With lanes 3.5
        // apart and no reverse, it is 1.75 short of lanes[2]. wrongWay is the sign that points
        // past the boundary.
        float margin = Mathf.Abs(lanes[1].position.x - lanes[0].position.x) * 0.5f;
        float edge = reverse ? lanes[1].position.x + margin : lanes[2].position.x - margin;
        float wrongWay = reverse ? -1 : 1;
        Vector3 p = car.transform.position;
        float before = car.errorRoadRunTime;
        car.transform.position = new Vector3(edge + 0.05f * wrongWay, p.y, p.z);
        // At 0.05 past the boundary the car is flagged and gains about one second of wrong-side
        // time per second. At 0.05 back inside, the flag clears and the total stops growing.
        World.Frames(60);
        Assert.True(car.isRunErrorRoad);
        Assert.InRange(car.errorRoadRunTime - before, 0.99f, 1.01f);
        car.transform.position = new Vector3(edge - 0.05f * wrongWay, p.y, car.transform.position.z);
        World.Frames(60);
        Assert.False(car.isRunErrorRoad);
        Assert.InRange(car.errorRoadRunTime - before, 0.99f, 1.01f);
    }

    [Fact]
    public void WallCrashEndsTheRunOnce()
    {
        CarControllerLineLc car = World.Run(GameModeLc.One);
        Vector3 p = car.transform.position;
        // x 6.9 puts the car into the wall. Within two frames the run is over: the body is hidden,
        // the crash sound plays, the Broken overlay appears, there is no continue offer and the
        // HUD is removed. The over panel shows the score truncated to an int.
        car.transform.position = new Vector3(6.9f, p.y, p.z);
        World.Frames(2);
        Assert.True(car.isDestroyed);
        Assert.False(car.car.gameObject.activeSelf);
        Assert.True(World.Playing(car, "Crash"));
        Assert.Equal(GameState.OVER_PANEL, GameMgrLc.GameState);
        Assert.NotNull(GameObject.Find("Broken"));
        Assert.Null(GameObject.Find("ContinueView"));
        Assert.Null(GameObject.Find("Speed"));
        Assert.Equal(((int)car.score).ToString(), GameObject.Find("Over").transform.Find("Score").GetComponent<Text>().text);
        // With the panel hidden, 30 more frames remove the Broken overlay, and the wrecked car
        // stays at the same z.
        BasePanel<OverPanel>.Instance.panelObj.SetActive(false);
        float z = car.transform.position.z;
        World.Frames(30);
        Assert.Null(GameObject.Find("Broken"));
        Assert.Equal(z, car.transform.position.z);
    }

    [Fact]
    public void AiContactCrashesUnlessSameSpeedOrModeNo()
    {
        CarControllerLineLc car = World.Run(GameModeLc.One);
        // An AI car 3 ahead in the same lane destroys the player at start speed.
        World.AiCar(car, 0, 3);
        World.Frames(1);
        Assert.True(car.isDestroyed);

        car = World.Run(GameModeLc.One);
        // Matching the AI's speed of 50 avoids the crash. The player is reset to startSpeed, a
        // horn plays, and the AI shows its left turn signal and brake lights.
        car.speed = 50;
        AiCarControllerLineLc ai = World.AiCar(car, 0, 3);
        World.Frames(1);
        Assert.False(car.isDestroyed);
        Assert.Equal(CarControllerLineLc.startSpeed, car.speed);
        Assert.True(World.Playing(car, "CarHorn0") || World.Playing(car, "CarHorn1"));
        Assert.True(ai.transform.Find("Body/Car/body_LOD0/turn_left").gameObject.activeSelf);
        Assert.True(ai.transform.Find("Body/Car/body_LOD0/stops").gameObject.activeSelf);

        // In mode No, contact with an AI car does not crash the player.
        car = World.Run(GameModeLc.No);
        World.AiCar(car, 0, 3);
        World.Frames(1);
        Assert.False(car.isDestroyed);
    }

    [Fact]
    public void TimerCountsDownPickupsAddTimeAndContinueRevives()
    {
        CarControllerLineLc car = World.Run(GameModeLc.Timer);
        // 125 frames bring the clock to about 57.9, and the HUD rounds it to 58.
        World.Frames(125);
        Assert.InRange(car.gameModeTimerRunTime, 57.89f, 57.91f);
        Assert.Equal("58", HudText("Time"));

        // A pickup 2 ahead is collected within two frames and shows the AddTime label with
        // ticking. Over the next 12 frames the clock gains about one second despite counting down.
        // After another 60 frames the effect, the label and the ticking have ended.
        Object.Instantiate(Resources.Load("Props/AddTime"), car.transform.position + new Vector3(0, 0, 2), Quaternion.identity);
        World.Frames(2);
        Assert.True(car.isAddTime);
        Assert.NotNull(GameObject.Find("AddTime"));
        Transform manager = GameObject.Find("GameManager").transform;
        Assert.True(World.Playing(manager, "ClockTicking"));
        float before = car.gameModeTimerRunTime;
        World.Frames(12);
        Assert.InRange(car.gameModeTimerRunTime - before, 0.99f, 1.01f);
        World.Frames(60);
        Assert.False(car.isAddTime);
        Assert.Null(GameObject.Find("AddTime"));
        Assert.False(World.Playing(manager, "ClockTicking"));
        // With the road direction flipped, a pickup placed 60 back in z is still active after a
        // frame.
        RoadManagerLc.Instance.direction = false;
        var ahead = (GameObject)Object.Instantiate(Resources.Load("Props/AddTime"), car.transform.position + new Vector3(0, 0, -60), Quaternion.identity);
        World.Frames(1);
        Assert.True(ahead.activeSelf);

        // Running the clock out clamps it to 0 and opens the over panel. Continue plays a rewarded
        // ad and returns to play with the car shown, about 30 seconds on the clock, and the car at
        // most 1 unit ahead of where it stopped.
        car.gameModeTimerRunTime = 0.01f;
        World.Frames(2);
        Assert.Equal(0, car.gameModeTimerRunTime);
        Assert.Equal(GameState.OVER_PANEL, GameMgrLc.GameState);
        Assert.False(car.car.gameObject.activeSelf);
        float z = car.transform.position.z;
        Host.Click(GameObject.Find("Continue"));
        World.Frames(2);
        Assert.Contains("answered AdmobReward", AndroidJavaClass.calls);
        Assert.Equal(GameState.PLAY_PANEL, GameMgrLc.GameState);
        Assert.True(car.car.gameObject.activeSelf);
        Assert.InRange(car.gameModeTimerRunTime, 29.9f, 30f);
        Assert.InRange(car.transform.position.z - z, 0f, 1f);
    }

    [Fact]
    public void RoadSegmentMovesAheadWhenThePlayerEntersItsEnd()
    {
        CarControllerLineLc car = World.Run(GameModeLc.One);
        Transform[] roads = RoadManagerLc.Instance.roads;
        float x = car.transform.position.x;
        // Reaching z 98.5 moves road 0 to z 400 and shows its NextRoad piece, and z 198.5 moves
        // road 1 to z 500. Once the car is destroyed, reaching z 298.5 leaves road 2 at z 200.
        car.transform.position = new Vector3(x, 0, 98.5f);
        World.Frames(2);
        Assert.Equal(400, roads[0].localPosition.z);
        Assert.True(roads[0].Find("NextRoad").gameObject.activeSelf);
        car.transform.position = new Vector3(x, 0, 198.5f);
        World.Frames(2);
        Assert.Equal(500, roads[1].localPosition.z);
        car.isDestroyed = true;
        car.transform.position = new Vector3(x, 0, 298.5f);
        World.Frames(2);
        Assert.Equal(200, roads[2].localPosition.z);
    }

    [Fact]
    public void CameraChangesViewAndNitroWidensTheBackView()
    {
        CarControllerLineLc car = World.Run(GameModeLc.One, GameTypeLc.Car);
        // The camera starts under CameraBehindPos. A click switches the setting to Inside and
        // reparents the camera under CameraInCarPos. Within a second the container settles within
        // 0.1 of its new anchor.
        Camera camera = car.GetComponentInChildren<Camera>();
        Transform container = camera.transform.parent;
        Assert.Equal("CameraBehindPos", container.parent.name);
        Host.Click(GameObject.Find("CameraChange"));
        Assert.Equal(CameraCarLc.Inside, GameMgrLc.Instance().game.CameraCar);
        Assert.Equal("CameraInCarPos", container.parent.name);
        World.Frames(60);
        Assert.True(Vector3.Distance(container.position, container.parent.position) < 0.1f);
        Host.Click(GameObject.Find("CameraChange"));
        // Back in the behind view, half a second of nitro widens the field of view past 65 and
        // shows the flame. A second after release it is below 62 and the flame is hidden.
        Hold("Full");
        World.Frames(30);
        Assert.True(camera.fieldOfView > 65);
        Assert.True(car.transform.Find("Body/Flame").gameObject.activeSelf);
        Let("Full");
        World.Frames(60);
        Assert.True(camera.fieldOfView < 62);
        Assert.False(car.transform.Find("Body/Flame").gameObject.activeSelf);
    }

    [Fact]
    public void FirstTipAndPauseButtonStopGameTimeUntilTheCountdownEnds()
    {
        World.New();
        Scenes.Play();
        Host.Frame();
        // The first tip stops time and sets the pause state, so ten seconds of frames pass with no
        // traffic spawned.
        Assert.NotNull(GameObject.Find("FristTs"));
        Assert.Equal(0, Time.timeScale);
        Assert.Equal(GameState.PAUSE_PANEL, GameMgrLc.GameState);
        World.Frames(600);
        Assert.Empty(AiCarsInPlayLc.Instance().aiCars);
        Host.Click(GameObject.Find("Ok"));
        World.Frames(1);
        Assert.Null(GameObject.Find("FristTs"));
        // Ok starts a countdown from 3. After 185 frames, just over three seconds, play resumes at
        // normal time scale.
        Assert.Equal("3", HudText("Count"));
        World.Frames(185);
        Assert.Equal(1, Time.timeScale);
        Assert.Equal(GameState.PLAY_PANEL, GameMgrLc.GameState);

        Transform manager = GameObject.Find("GameManager").transform;
        // Pause stops time without a click sound. Resume plays the click and starts the same
        // countdown: time is still stopped after 90 frames and running after 95 more, with the HUD
        // back.
        Host.Click(GameObject.Find("Pause"));
        Assert.Equal(0, Time.timeScale);
        Assert.False(World.Playing(manager, "ButtonClick"));
        Host.Click(GameObject.Find("Resume"));
        Assert.True(World.Playing(manager, "ButtonClick"));
        World.Frames(90);
        Assert.Equal(0, Time.timeScale);
        World.Frames(95);
        Assert.Equal(1, Time.timeScale);
        Assert.NotNull(GameObject.Find("Speed"));
    }

    [Fact]
    public void SoundsFollowEngineBrakeHornAndNitro()
    {
        CarControllerLineLc car = World.Run(GameModeLc.One, GameTypeLc.Car);
        // The first AudioSource is used as the engine. At 80 with throttle held, its pitch rises
        // more than 0.2 above idle.
        AudioSource engine = car.GetComponentsInChildren<AudioSource>()[0];
        float idle = engine.pitch;
        Hold("Throttle");
        car.speed = 80;
        World.Frames(30);
        Assert.True(engine.isPlaying && engine.pitch > idle + 0.2f);
        Hold("Brake");
        World.Frames(1);
        Assert.True(World.Playing(car, "Skid"));
        Host.Click(GameObject.Find("Horn"));
        Assert.True(World.Playing(car, "CarHorn0"));
        // The horn's volume follows the game Volume setting at the time of the click.
        GameMgrLc.Instance().game.Volume = 0.4f;
        Host.Click(GameObject.Find("Horn"));
        Assert.Contains(car.GetComponentsInChildren<AudioSource>(), s => s.isPlaying && s.clip.name == "CarHorn0" && s.volume == 0.4f);
        Hold("Full");
        World.Frames(1);
        Assert.True(World.Playing(car, "FuelSpeedUp"));
    }

    [Fact]
    public void CarPartsFollowSteeringGearSpeedAndContact()
    {
        CarControllerLineLc car = World.Run(GameModeLc.No, GameTypeLc.Car);
        Animator animator = car.GetComponentInChildren<Animator>();
        Hold("Right");
        World.Frames(30);
        // Steering right drives both the Steer and steer animator floats. The needle angle is 270
        // degrees scaled by speed over maxSpeed, so half of max speed gives 135.
        Assert.True(animator.GetFloat("Steer") > 0.1f && animator.GetFloat("steer") > 0.1f);
        Transform needle = car.GetComponentInChildren<PointLc>().transform;
        Assert.Equal(270f / car.maxSpeed * car.speed, needle.localEulerAngles.z, 1);

        // ChangeGear sets shiftgear for fewer than 20 frames, while the car's shift flag stays set
        // and the GearShift sound plays.
        car.GetComponent<HandAniController>().ChangeGear();
        Assert.True(animator.GetBool("shiftgear"));
        World.Frames(20);
        Assert.False(animator.GetBool("shiftgear"));
        Assert.True(car.isChangeGear && World.Playing(car, "GearShift"));

        // An AI car 1.8 to the side at the player's z touches its right flank. The right spark
        // shows and the AI lights its brake lights.
        AiCarControllerLineLc ai = World.AiCar(car, 1.8f, 0);
        World.Frames(1);
        Assert.True(car.transform.Find("Body/SparkR/Spark").gameObject.activeSelf);
        Assert.True(ai.transform.Find("Body/Car/body_LOD0/stops").gameObject.activeSelf);
    }

    [Fact]
    public void MotoPartsLeanWithSteering()
    {
        CarControllerLineLc moto = World.Run(GameModeLc.One);
        // Holding right for half a second rolls the body 1 to 3 degrees (357 to 359.9), turns the
        // head and bars toward the turn and tilts the camera.
        Hold("Right");
        World.Frames(30);
        Assert.InRange(moto.transform.Find("Body").localEulerAngles.z, 357, 359.9f);
        Assert.InRange(moto.transform.Find("Body/Rider/Head").localEulerAngles.y, 5, 20);
        Assert.InRange(moto.transform.Find("Body/Bars").localEulerAngles.y, 5, 15);
        Assert.True(moto.GetComponentInChildren<Camera>().transform.localRotation.z > 0.01f);
    }
}
