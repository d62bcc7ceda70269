/*
 * Moves the player's car or motorbike along the road without wheel physics, by changing a km/h
 * speed each frame and moving the transform by it. Update reads steering first, then integrates
 * speed from the gas, brake and fuel inputs, and moves the body. The camera, gear, wrong-side and
 * score checks read that same speed. Start loads the current car's stats from CarManagerLc and
 * scales them into accelerations, and it must run before any other script reads maxSpeed. Hitting
 * a wall or an AI car can mark the car destroyed and hide it through DisableCar, and Revive undoes
 * this.
 */
using UnityEngine;
using System;
using DG.Tweening;

public class CarControllerLineLc : MonoBehaviour
{
    [HideInInspector]
    public float maxSpeed;
    [HideInInspector]
    public float maxSpeedFromAcc;
    [HideInInspector]
    public float maxSpeedXs;
    [HideInInspector]
    public float maxSpeedXs2;
    [HideInInspector]
    public float maxSpeedFromFuel;
    [HideInInspector]
    public float speed;//Km/h
    [HideInInspector]
    public float speedUpEngineAcc;//m/s
    [HideInInspector]
    public float speedDownBrakeAcc;//m/s
    /// <summary>
    /// Full boost reserve, in seconds. fuelSpeedUpAccTime drains from it at 1 per second while
    /// boosting and refills at 0.1 per second.
    /// </summary>
    float maxFuelSpeedUpAccTime;
    [HideInInspector]
    public float fuelSpeedUpAccTime;//时间
    [HideInInspector]
    public float engineTorque = 3000;
    [HideInInspector]
    public float brakeTorque = 8500;
    [HideInInspector]
    public float maxEngineRPM = 7000;
    [HideInInspector]
    public float minEngineRPM = 1000;
    /// <summary>
    /// Coasting loss in km/h per second, applied whenever no gas is held.
    /// </summary>
    float speedDownAcc = 15;
    /// <summary>
    /// Boost gain in km/h per second, added on top of the engine acceleration.
    /// </summary>
    float speedUpFuelAcc = 36;
    [HideInInspector]
    public bool isPaused;


    //变速
    [HideInInspector]
    public int maxGears = 5;
    [HideInInspector]
    public int gear;
    /// <summary>
    /// Share of the speed range that one gear covers. With the default 5 gears this is 0.2.
    /// </summary>
    float perGearXs;
    bool isGearUp;
    [HideInInspector]
    public bool isChangeGear;
    float changeGearTime;
    /// <summary>
    /// Height factor for the body bounce curve. SetCarConfig sets it for each gear.
    /// </summary>
    float changeGearAmplitude;

    /// <summary>
    /// Gas, brake and fuel are set from outside. The move steps scale by them, while the camera and
    /// brake-sound checks test for exactly 1.
    /// </summary>
    [HideInInspector]
    public float gasInput;
    [HideInInspector]
    public float brakeInput;
    [HideInInspector]
    public float steerInput;
    [HideInInspector]
    public float fuelInput;
    [HideInInspector]
    public float steerSpeed = 30;
    [HideInInspector]
    public float SteerBtnInput
    {
        get { return steerBtnInput; }
        // Each new button value restarts the clock that UpdateInput evaluates
        // btnSteerAnimationCurve at, so steering eases toward the new value from the start of the
        // curve.
        set
        {
            steerBtnInput = value;
            steerBtnInputResetTime = 0;
        }
    }
    float steerBtnInput;
    float steerBtnInputResetTime = 0;

    Rigidbody rb;

    /// <summary>
    /// Target camera pitch in degrees. The braking check switches it between 0 and 3.
    /// </summary>
    float carCameraXAngle = 5;
    float carCameraXAngleSpeed = 5;

    float bodyRotationX;
    float bodyRotationY;
    float bodyRotationZ;
    public AnimationCurve bodyAnimationCurve;
    public AnimationCurve btnSteerAnimationCurve;
    [HideInInspector]
    public Transform car;
    float bodyMotoRotationZ = 3;
    [HideInInspector]
    public float bodyMotoRotationY = 15;
    float bodyMotoRotationX;
    Transform motoHead;

    Camera camera;
    /// <summary>
    /// The rear view widens from the default to the target field of view while boosting.
    /// </summary>
    float cameraFieldDefault = 60;
    float cameraFieldTarget = 75;
    Transform cameraTran;
    Transform carCameraContainer;
    /// <summary>
    /// Camera z offsets. The speed-up offset is held while accelerating, and the gear offset is a
    /// kick from SetCarConfig that decays to 0. Their sum is the camera's local z target.
    /// </summary>
    float carCameraSpeedUpZ;
    float carCameraSpeedUpZSpeed;
    float carCameraGearZ;
    float carCameraGearZSpeed;
    Transform frame;

    /// <summary>
    /// Rate at which the camera container eases toward the origin of its mount.
    /// </summary>
    float cameraMoveSpeed1 = 7;
    float cameraMoveSpeed2 = 1;
    float cameraMoveSpeed;
    [HideInInspector]
    public bool isCompleteMoveCamera;

    [HideInInspector]
    public float highSpeedRunTime;
    [HideInInspector]
    public float errorRoadRunTime;

    Transform cameraInCar;
    Transform cameraBehind;
    Transform cameraStart;
    /// <summary>
    /// Camera view index. ChangeCamera steps it and wraps it modulo 2.
    /// </summary>
    int curCameraPosIndex;

    CarControllerLineAnimLc carAnim;
    CarControllerLineAudioLc carControllerAudio;

    /// <summary>
    /// Copied from AiCarsInPlayLc in Start. It picks which side of the road CheckErrorRoadRun
    /// treats as wrong.
    /// </summary>
    bool is01WayRunReverse = true;

    GameModeLc gameMode;
    GamesLc game;
    Transform[] roadXPoses;
    float road1f4Width;

    [HideInInspector]
    public float gameModeTimerRunTime;
    [HideInInspector]
    public bool isAddTime;//游戏模式Timer是否有时间增加
    [HideInInspector]
    public int overtakeCount;//超车数
    public static int OverTakeScore = 100;
    [HideInInspector]
    public float score;

    /// <summary>
    /// Speeds in km/h. startSpeed is the spawn and revive speed and the floor that speed never
    /// drops below. HighSpeed and MiddleSpeed are the score bands.
    /// </summary>
    public static float  startSpeed = 28,
                HighSpeed = 100,
                MiddleSpeed = 60;

    [HideInInspector]
    public bool isDestroyed;
    Vector3 destroyPosition;
    Vector3 startPos;
    [HideInInspector]
    public int nearMiss;//nearMiss数，太靠近导致事故；
    [HideInInspector]
    public float steer;//方向盘的力度
    public bool isAutoDriving;
    float autoDrivingSpeed = 140;
    /// <summary>
    /// Distance recorded by DisableCar. The Distance getter returns it while isDestroyed is set.
    /// </summary>
    float distance;
    Transform followPlayer;
    float zDistance;
    [HideInInspector]
    public bool isHighSpeed;
    [HideInInspector]
    public bool isRunErrorRoad;//是否行驶在不正确的赛道
    /// <summary>
    /// Distance along z from the spawn point. It stays fixed while destroyed and is measured live
    /// again once Revive clears isDestroyed.
    /// </summary>
    public float Distance
    {
        get
        {
            if(isDestroyed)
            {
                return distance;
            }
            return Mathf.Abs(transform.position.z - startPos.z);
        }
    }


    #region "一步优化"
    public GameTypeLc gameType;
    #endregion

    void Start()
    {
        game = GameMgrLc.Instance().game;

        if (gameType == GameTypeLc.Moto)
        {
            motoHead = transform.GetComponentInChildren<MotoHeadLc>().transform;
        }
        // With 5 gears, each gear covers 0.2 of the stat cap.
        perGearXs = 1f / maxGears;

        followPlayer = GameObject.Find("FollowPlayer").transform;
        zDistance = transform.position.z - followPlayer.transform.position.z;//FollowPlayer相比CarController的z轴偏移量，最后在lateupdate修正


        maxSpeedFromAcc = CarManagerLc.Instance().CurrentCar.CurrentMaxSpeed;
        // Set before the first move step so scripts that read maxSpeed in their Start (PointLc) get it.
        maxSpeed = maxSpeedFromAcc;
        brakeTorque = CarManagerLc.Instance().CurrentCar.CurrentBrake;
        engineTorque = CarManagerLc.Instance().CurrentCar.CurrentAcc;
        maxFuelSpeedUpAccTime = CarManagerLc.Instance().CurrentCar.CurrentFuel;
        fuelSpeedUpAccTime = maxFuelSpeedUpAccTime;
        // Normalises speed for Gear. Example: with a 200 km/h cap, 100 km/h gives 0.5.
        maxSpeedXs = 1f / (maxSpeedFromAcc);
        maxSpeedXs2 = 1f / (maxSpeedFromAcc - startSpeed);

        Debug.Log("maxSpeed:" + maxSpeedFromAcc);
        Debug.Log("brakeTorque:" + brakeTorque);
        Debug.Log("engineTorque:" + engineTorque);
        Debug.Log("maxFuelSpeedUpAccTime:" + maxFuelSpeedUpAccTime);

        // The per-car brake and acceleration read above scale the torques of car 0 at level 0
        // (8500 and 3000), so faster and upgraded cars brake and accelerate harder.
        brakeTorque = 8500 * brakeTorque / GameDataLc.carBrake[0, 0, 2];
        engineTorque = 3000 * engineTorque / GameDataLc.carAcc[0, 0, 2];


        rb = GetComponent<Rigidbody>();

        // Torque over mass is used as an acceleration in m/s, which the move steps multiply by 3.6
        // to get km/h. Example: 3000 over a mass of 1000 gives 3, so full gas adds 10.8 km/h each
        // second. This line has to come after the torque scaling and the Rigidbody lookup above.
        speedUpEngineAcc = engineTorque / rb.mass;
        speedDownBrakeAcc = brakeTorque / rb.mass;

        carAnim = GetComponent<CarControllerLineAnimLc>();
        carControllerAudio = GetComponent<CarControllerLineAudioLc>();

        speed = CarControllerLineLc.startSpeed;

        car = transform.Find("Body");
        frame = transform.Find("Body/Flame");

        // Uses the first camera found among the children. Its parent is the container that gets
        // re-parented between the camera mounts.
        camera = transform.GetComponentInChildren<Camera>();
        cameraTran = camera.transform;
        carCameraContainer = cameraTran.parent;

        cameraInCar = transform.Find("CameraPoses").Find("CameraInCarPos");
        cameraBehind = transform.Find("CameraPoses").Find("CameraBehindPos");
        cameraStart = transform.Find("CameraPoses").Find("CameraStartGamePos");
        startPos = transform.position;
     
        is01WayRunReverse = AiCarsInPlayLc.Instance().is01WayRunReverse;
        gameMode = GameMgrLc.Instance().game.gameMode;
        // CheckErrorRoadRun and the wall crash read markers 0 to 2, so at least three markers are
        // expected.
        roadXPoses = RoadManagerLc.Instance.roadXPoses;
        // Half the spacing between the first two lane markers. CheckErrorRoadRun uses it as a
        // margin past the centre markers.
        road1f4Width = Mathf.Abs((roadXPoses[1].position.x - roadXPoses[0].position.x) * 0.5f);

        gameModeTimerRunTime = GameMgrLc.Instance().game.gameModeTimerRunTime;
        // SetCamera needs carCameraContainer, which is found above. SetCarConfig(1) seeds the tilt
        // and camera kick values for first gear.
        SetCamera();
        SetCarConfig(1);

        cameraMoveSpeed = cameraMoveSpeed1;
        // Starting true lets the camera updates run from the first frame. MoveCamera's tween sets
        // this flag again when it finishes.
        isCompleteMoveCamera = true;
    }

    void LateUpdate()
    {
        // Runs after Update's Translate, so FollowPlayer keeps a fixed z offset from this frame's
        // position. Its x and y are left alone.
        Vector3 followPlayerPos = followPlayer.position;
        followPlayerPos.z = transform.position.z - zDistance;
        followPlayer.position = followPlayerPos;
    }

    void Update()
    {
        // Input is read first so that the move step sees this frame's steering.
        UpdateInput();

        switch (gameType)
        {
            case GameTypeLc.Car:
                // In the car branch the camera reacts before UpdateMove, so it sees last frame's
                // speed. Gear then reads the new speed, and ChangeGear can start a shift bounce in
                // the same frame.
                if (isCompleteMoveCamera)
                {
                    UpdateCamera();
                }

                UpdateMove();
                Gear();
                ChangeGear();
                break;
            case GameTypeLc.Moto:
                if (isCompleteMoveCamera)
                {
                    UpdateMotoCamera();
                }
                // The moto branch never calls ChangeGear, so a shift there starts no body bounce
                // and no SetCarConfig.
                UpdateMotoMove();
                Gear();
                break;
        }

        CheckErrorRoadRun();
        UpdateScore();
    }
    #region "移动相机到InCar处"
    void MoveCamera()
    {
        // Freezes game time. SetUpdate(true) below runs the tween on unscaled time, so it still
        // advances.
        Time.timeScale = 0;

        Vector3 fromVect3;
        Vector3 toEulerAngles;
       
        switch (game.CameraCar)
        {
            case CameraCarLc.Inside:
                fromVect3 = cameraInCar.transform.position;
                toEulerAngles = cameraInCar.transform.eulerAngles;
                break;
            case CameraCarLc.Back:
                fromVect3 = cameraBehind.transform.position;
                toEulerAngles = cameraBehind.transform.eulerAngles;
                break;
            default:
                fromVect3 = cameraInCar.transform.position;
                toEulerAngles = cameraInCar.transform.eulerAngles;
                break;
        }

        // Starts the container at the start-game mount and moves it to the chosen view mount over
        // 1.2 s. Only when the tween ends does isCompleteMoveCamera let Update run the camera code
        // again.
        DOTween.To(() => { return cameraStart.transform.position; }, x => { carCameraContainer.transform.position = x; }, fromVect3, 1.2f).SetUpdate(true).OnComplete(() =>
        {
            isCompleteMoveCamera = true;
        });
    }

    #endregion

    #region 更新输入控制，区分多种输入方式
    void UpdateInput()
    {
        switch (game.Control)
        {
            case ControlLc.Gyro:
                // Scaling by 5 means a sideways tilt reading of 0.2 already reaches full lock
                // after the clamp.
                steerInput = Input.acceleration.x * 5;
                steerInput = Mathf.Clamp(steerInput, -1, 1);
                break;
            case ControlLc.Button:
                steerBtnInputResetTime += Time.deltaTime;
                // The Lerp factor is the curve value at the time since the last button change,
                // times 0.15 and the user's sensitivity. A higher sensitivity therefore closes the
                // gap faster.
                steerInput = Mathf.Lerp(steerInput, steerBtnInput, this.btnSteerAnimationCurve.Evaluate(steerBtnInputResetTime) * 0.15f * game.Sensitivity);
                break;
            // Nothing is computed here, so steerInput keeps whatever value is written into the
            // public field.
            case ControlLc.SteeringWheel:
                break;
        }
    }
    #endregion

    #region "摩托移动与变换方向部分"
    void UpdateMotoMove()
    {
        // Uses the fuel bonus left by the previous frame. The +20 cap therefore starts one frame
        // after boosting begins and ends one frame after it stops, when the clamp below drops
        // speed to the stat cap at once.
        maxSpeed = maxSpeedFromAcc + maxSpeedFromFuel;

        // With steerSpeed 30 at 60 fps the factor is 0.5, so steer closes half the gap to the
        // input each frame. Lerp clamps the factor at 1 on slow frames.
        steer = Mathf.Lerp(steer, steerInput, Time.deltaTime * steerSpeed);

        // Full gas adds speedUpEngineAcc × 3.6 km/h per second, and brake input takes off the
        // brake rate the same way.
        speed += speedUpEngineAcc * 3.6f * Time.deltaTime * gasInput;//3.6是为了把转换到公里/每小时
        speed -= speedDownBrakeAcc * 3.6f * Time.deltaTime * brakeInput;
        // Boost checks the reserve before it is drained below, so the last frame with any reserve
        // still gets full boost.
        speed += speedUpFuelAcc * Time.deltaTime * ((fuelSpeedUpAccTime > 0) ? fuelInput : 0);//燃料速度增加   

        if (fuelInput == 0)
        {
            // Refill runs ten times slower than drain. Example: an emptied 3 s reserve takes 30 s
            // to fill again.
            fuelSpeedUpAccTime += Time.deltaTime * 0.1f;//暂停燃料喷射时，时间恢复；
            if (fuelSpeedUpAccTime > maxFuelSpeedUpAccTime)
            {
                fuelSpeedUpAccTime = maxFuelSpeedUpAccTime;
            }
            maxSpeedFromFuel = 0;
        }
        else
        {
            maxSpeedFromFuel = 20;
            fuelSpeedUpAccTime -= Time.deltaTime;

            if (fuelSpeedUpAccTime < 0)
            {
                fuelSpeedUpAccTime = 0;
                maxSpeedFromFuel = 0;
            }
        }

        if (gasInput <= 0)
        {
            // Coasting stacks with the brake when the brake is held without gas.
            speed -= speedDownAcc * Time.deltaTime;
        }

        speed = speed > maxSpeed ? maxSpeed : speed;
        // The floor is applied after the cap, so speed never ends below startSpeed, even right
        // after a collision has taken 54 km/h off.
        speed = speed < startSpeed ? startSpeed : speed;

        // Without boost, speed reaches maxSpeedFromAcc only by sitting at the cap, so this counts
        // time held at the cap or pushed past it by boost.
        if (speed >= maxSpeedFromAcc)
        {
            isHighSpeed = true;
            highSpeedRunTime += Time.deltaTime;
        }
        else
        {
            isHighSpeed = false;
        }

        // Autodrive overrides speed after the clamps, so 140 km/h applies even above the car's
        // cap.
        if (isAutoDriving)
        {
            speed = autoDrivingSpeed;
            steer = 0;
        }

        // 0.2777778 is 1/3.6, which turns km/h into units per second. A steer of ±1 gives a ±15°
        // heading, split into a local forward move and a sideways move. Example: 100 km/h at full
        // steer moves 26.8 forward and 7.2 sideways per second.
        transform.Translate(Vector3.forward * Time.deltaTime * speed * 0.2777778f * Mathf.Cos(steer * 15 * Mathf.Deg2Rad));
        transform.Translate(Vector3.right * Time.deltaTime * speed * 0.2777778f * Mathf.Sin(steer * 15 * Mathf.Deg2Rad));

        if (gameMode == GameModeLc.Timer)
        {
            // While isAddTime holds, the clock gains 5 s per second. Otherwise it loses real time,
            // and it stops at 0.
            if (isAddTime)//趁手松开加速器了，时间还是往上加几秒；
            {
                gameModeTimerRunTime += 5 * Time.deltaTime;
            }
            else
            {
                gameModeTimerRunTime -= Time.deltaTime;
            }
            if (gameModeTimerRunTime < 0)
            {
                gameModeTimerRunTime = 0;
            }
        }
    }

    void UpdateMotoCamera()
    {
        // Pitches the camera target 3° only when braking above 35 km/h.
        if (brakeInput == 1 && speed > 35)
        {
            carCameraXAngle = 3;
        }
        else
        {
            carCameraXAngle = 0;
        }


        // Speed cannot go below startSpeed, so the brake sound stops once braking reaches the
        // floor.
        if (brakeInput == 1 && speed > startSpeed)
        {
            carControllerAudio.PlayBrake();
        }
        else
        {
            carControllerAudio.StopBrake();
        }

        // Eases the container toward the origin of its mount. After ChangeCamera re-parents it,
        // this is what glides the view over to the new mount.
        carCameraContainer.localPosition = Vector3.Lerp(carCameraContainer.localPosition, Vector3.zero, cameraMoveSpeed * Time.deltaTime);
        carCameraContainer.localRotation = Quaternion.Lerp(carCameraContainer.localRotation, Quaternion.Euler(Vector3.zero), cameraMoveSpeed * Time.deltaTime);

        // Only the rear view widens the field of view and shows the frame object, and only while
        // boosting with reserve left.
        if (game.CameraCar == CameraCarLc.Back)
        {
            if (fuelInput == 1 && fuelSpeedUpAccTime > 0)
            {
                camera.fieldOfView = Mathf.Lerp(camera.fieldOfView, cameraFieldTarget, Time.deltaTime * 3);
                if (!frame.gameObject.activeSelf)
                {
                    frame.gameObject.SetActive(true);
                }
            }
            else
            {
                camera.fieldOfView = Mathf.Lerp(camera.fieldOfView, cameraFieldDefault, Time.deltaTime * 3);
                if (frame.gameObject.activeSelf)
                {
                    frame.gameObject.SetActive(false);
                }
            }
        }
    }
    #endregion

    #region "移动与变换方向部分"
    void UpdateMove()
    {
        maxSpeed = maxSpeedFromAcc + maxSpeedFromFuel;
        steer = Mathf.Lerp(steer, steerInput, Time.deltaTime * steerSpeed);
        float brakeAcc = 0;
        // Body pitch reacts to the inputs only in the rear view. Example: gas plus fuel gives 2,
        // and times bodyRotationX of -2 that is a -4° pitch target.
        if (game.CameraCar == CameraCarLc.Back)
        {
            brakeAcc = gasInput - brakeInput + fuelInput;
        }

        Quaternion target = Quaternion.Euler(bodyRotationX * brakeAcc, bodyRotationY * steer, bodyRotationZ * steer);

        // Eases the quaternion's x, y and z components separately. Pitch moves at rate 5 and yaw
        // and roll at rate 15, so the body leans into steering faster than it dips under
        // acceleration.
        Quaternion q = car.localRotation;
        q.x = Mathf.Lerp(car.localRotation.x, target.x, Time.deltaTime * 5);
        q.y = Mathf.Lerp(car.localRotation.y, target.y, Time.deltaTime * 15);
        q.z = Mathf.Lerp(car.localRotation.z, target.z, Time.deltaTime * 15);
        car.localRotation = q;

        // The speed, fuel, clamp, autodrive, move and timer steps below match UpdateMotoMove step
        // for step.
        speed += speedUpEngineAcc * 3.6f * Time.deltaTime * gasInput;//3.6是为了把转换到公里/每小时
        speed -= speedDownBrakeAcc * 3.6f * Time.deltaTime * brakeInput;
        speed += speedUpFuelAcc * Time.deltaTime * ((fuelSpeedUpAccTime > 0) ? fuelInput : 0);//燃料速度增加       
        if (fuelInput == 0)
        {

            fuelSpeedUpAccTime += Time.deltaTime * 0.1f;//暂停燃料喷射时，时间恢复；
            if (fuelSpeedUpAccTime > maxFuelSpeedUpAccTime)
            {
                fuelSpeedUpAccTime = maxFuelSpeedUpAccTime;
            }
            maxSpeedFromFuel = 0;
        }
        else
        {
            maxSpeedFromFuel = 20;
            fuelSpeedUpAccTime -= Time.deltaTime;
            if (fuelSpeedUpAccTime < 0)
            {
                fuelSpeedUpAccTime = 0;
                maxSpeedFromFuel = 0;
            }
        }

        if (gasInput <= 0)
        {
            speed -= speedDownAcc * Time.deltaTime;
        }

        speed = speed > maxSpeed ? maxSpeed : speed;
        speed = speed < startSpeed ? startSpeed : speed;

        if (speed >= maxSpeedFromAcc)
        {
            isHighSpeed = true;
            highSpeedRunTime += Time.deltaTime;
        }
        else
        {
            isHighSpeed = false;
        }

        if (isAutoDriving)
        {
            speed = autoDrivingSpeed;
            steer = 0;
        }
        transform.Translate(Vector3.forward * Time.deltaTime * speed * 0.2777778f  * Mathf.Cos(steer * 15 * Mathf.Deg2Rad));
        transform.Translate(Vector3.right * Time.deltaTime * speed * 0.2777778f * Mathf.Sin(steer * 15 * Mathf.Deg2Rad));

        if (gameMode == GameModeLc.Timer)
        {
            if (isAddTime)//趁手松开加速器了，时间还是往上加几秒；
            {
                gameModeTimerRunTime += 5 * Time.deltaTime;
            }
            else
            {
                gameModeTimerRunTime -= Time.deltaTime;
            }
            if (gameModeTimerRunTime < 0)
            {
                gameModeTimerRunTime = 0;
            }
        }
    }

    void UpdateCamera()
    {
        Vector3 angle = Vector3.zero;

        // Accelerating or boosting pulls the camera 0.05 back and makes it ease at rate 2 instead
        // of 1.
        if (gasInput == 1 || (fuelInput == 1 && fuelSpeedUpAccTime > 0))
        {
            carCameraSpeedUpZ = -0.05f;
            carCameraSpeedUpZSpeed = 2;
        }
        else
        {
            carCameraSpeedUpZ = 0;
            carCameraSpeedUpZSpeed = 1;
        }

        if (brakeInput == 1 && speed > 35)
        {
            carCameraXAngle = 3;
        }
        else
        {
            carCameraXAngle = 0;
        }


        if (brakeInput == 1 && speed > startSpeed)
        {
            carControllerAudio.PlayBrake();
        }
        else
        {
            carControllerAudio.StopBrake();
        }

        // The gear kick decays toward 0 and adds to the acceleration offset. Example: in gear 2
        // right after a shift the target z is -0.15 - 0.05 = -0.2.
        carCameraGearZ = Mathf.Lerp(carCameraGearZ, 0, carCameraGearZSpeed * Time.deltaTime);
        angle.z = carCameraSpeedUpZ + carCameraGearZ;
        cameraTran.localPosition = Vector3.Lerp(cameraTran.localPosition, angle, carCameraSpeedUpZSpeed * Time.deltaTime);
        angle = Vector3.zero;
        angle.x = carCameraXAngle;
        // Pitches the camera 3° while braking above 35 km/h and back to level otherwise.
        cameraTran.localEulerAngles = Vector3.Lerp(cameraTran.localEulerAngles, angle, carCameraXAngleSpeed * Time.deltaTime);
        //相机本身的动画效果 
        carCameraContainer.localPosition = Vector3.Lerp(carCameraContainer.localPosition, Vector3.zero, cameraMoveSpeed * Time.deltaTime);
        carCameraContainer.localRotation = Quaternion.Lerp(carCameraContainer.localRotation, Quaternion.Euler(Vector3.zero), cameraMoveSpeed * Time.deltaTime);

        //后车镜相机展示燃料加速
        if (game.CameraCar == CameraCarLc.Back)
        {
            if (fuelInput == 1 && fuelSpeedUpAccTime > 0)
            {
                camera.fieldOfView = Mathf.Lerp(camera.fieldOfView, cameraFieldTarget, Time.deltaTime * 3);
                if (!frame.gameObject.activeSelf)
                {
                    frame.gameObject.SetActive(true);
                }
            }
            else
            {
                camera.fieldOfView = Mathf.Lerp(camera.fieldOfView, cameraFieldDefault, Time.deltaTime * 3);
                if (frame.gameObject.activeSelf)
                {
                    frame.gameObject.SetActive(false);
                }
            }
        }

    }
    #endregion

    #region "计算分数"

    void UpdateScore()
    {
        // At 100 km/h or more the score grows by 50 points per second, from 60 km/h by 30, and
        // below 60 it does not grow.
        if (speed >= HighSpeed)
        {
            score += 50 * Time.deltaTime;
        }
        else if (speed >= MiddleSpeed)
        {
            score += 30 * Time.deltaTime;
        }
    }

    public void AddScore()
    {
        // Adds the 100-point overtake score and counts a near miss. overtakeCount is left
        // untouched.
        score += OverTakeScore;
        nearMiss++;
    }

    #endregion

    #region "检测是否在错误赛道行驶"
    void CheckErrorRoadRun()
    {
        // Only the two-way mode has a wrong side.
        if (gameMode != GameModeLc.Two)
        {
            return;
        }

        // Example: with markers 0 and 1 at x -6 and -2 the margin is 2, so in the reverse layout
        // any x at or below 0 counts as wrong and adds to errorRoadRunTime. Otherwise the wrong
        // side starts at marker 2 minus the margin.
        if (is01WayRunReverse)
        {
            if (transform.position.x <= roadXPoses[1].position.x + road1f4Width)
            {
                errorRoadRunTime += Time.deltaTime;
                isRunErrorRoad = true;
            }else
            {
                isRunErrorRoad = false;
            }
        }
        else
        {
            if (transform.position.x >= roadXPoses[2].position.x - road1f4Width)
            {
                errorRoadRunTime += Time.deltaTime;
                isRunErrorRoad = true;
            }else
            {
                isRunErrorRoad = false;
            }
        }
    }

    #endregion

    #region "InCar"
    public void SetCamera()
    {
        //获得当前设置相机的位置索引
        curCameraPosIndex = (int)GameMgrLc.Instance().game.CameraCar;
        // SetParent keeps the world pose, so the container only moves when the camera update eases
        // it to the origin of its mount. Any other view value leaves it where it is.
        switch (game.CameraCar)
        {
            case CameraCarLc.Inside:
                carCameraContainer.SetParent(cameraInCar);
                break;
            case CameraCarLc.Back:
                carCameraContainer.SetParent(cameraBehind);
                break;
            default:
                break;
        }
    }

    public void ChangeCamera()
    {
        curCameraPosIndex++;

        // Modulo 2 cycles only through the enum values 0 and 1.
        game.CameraCar = (CameraCarLc)(curCameraPosIndex % 2);


        switch (game.CameraCar)
        {
            case CameraCarLc.Inside:
                carCameraContainer.SetParent(cameraInCar);
                break;
            case CameraCarLc.Back:
                carCameraContainer.SetParent(cameraBehind);
                break;
            default:
                break;
        }

    }
    #endregion

    #region "变速    汽车的变速器换挡、顺控变速器的简单说明及其的原理"
    /// <summary>
    /// Picks the gear from speed as a share of the stat cap, moving at most one gear per frame.
    /// With 5 gears and a 200 km/h cap, upshifts happen at 40, 80, 120, 160 and 200 km/h, and
    /// downshifts below the same marks. A drop to 0 is raised back to 1, so gear 0 exists only
    /// before the first upshift. Landing in gear 1, up or down, returns without starting the shift
    /// bounce.
    /// </summary>
    void Gear()
    {
        float k = Mathf.Abs(speed * maxSpeedXs);
        float jack = perGearXs * (gear + 1);
        float last = perGearXs * gear;
        // Example: with a 200 km/h cap in gear 3, last is 0.6, so any speed under 120 shifts down
        // to 2.
        if (gear > 0 && k < last)
        {
            gear -= 1;
            if (gear <= 0)
                gear = 1;
            if (gear == 1) { return; }
            isGearUp = false;
            isChangeGear = true;
        }
        else if (gear < maxGears && k >= jack)
        {
            gear += 1;
            if (gear == 1) { return; }
            isGearUp = true;
            isChangeGear = true;
        }
    }

    void ChangeGear()
    {
        if (isChangeGear)
        {
            changeGearTime += Time.deltaTime;         
            Vector3 pos = Vector3.zero;
            
            // Bounces the body vertically along bodyAnimationCurve, scaled by the gear's
            // amplitude. Its local x and z are set to 0 while the bounce runs.
            pos.y = bodyAnimationCurve.Evaluate(changeGearTime) * changeGearAmplitude;
            
            car.localPosition = pos;      
            // After 1.4 s the shift sound plays and the new gear's values load, which restarts the
            // camera kick decay in UpdateCamera.
            if (changeGearTime >= 1.4f)
            {
                PlayGearShiftDelay();
                changeGearTime = 0;
                isChangeGear = false;
                SetCarConfig(gear);
            }
        }
    }

    void PlayGearShiftDelay()
    {
        carControllerAudio.PlayGearShift();
    }

    #endregion



    /// <summary>
    /// Loads the feel values for gears 1 to 5. Any other index skips the switch.
    /// </summary>
    public void SetCarConfig(int index)
    {
        switch (index)
        {
            case 1:
                bodyRotationY = 3;
                bodyRotationX = 2;
                bodyRotationZ = 1.5f;
                carCameraGearZ = -0.05f;
                carCameraSpeedUpZ = -0.05f;
                changeGearAmplitude = 1;
                carCameraGearZSpeed = 4;
                break;
            case 2:
                bodyRotationY = 4;
                bodyRotationX = 2;
                bodyRotationZ = 2f;
                carCameraGearZ = -0.15f;
                carCameraSpeedUpZ = -0.05f;
                changeGearAmplitude = 2;
                carCameraGearZSpeed = 5f;
                break;
            case 3:
                bodyRotationY = 5f;
                bodyRotationX = 2;
                bodyRotationZ = 4f;
                carCameraGearZ = -0.05f;
                carCameraSpeedUpZ = -0.05f;
                changeGearAmplitude = 1.5f;
                carCameraGearZSpeed = 5f;
                break;
            case 4:
                bodyRotationY = 5f;
                bodyRotationX = 2;
                bodyRotationZ = 4f;
                carCameraGearZ = -0.15f;
                carCameraSpeedUpZ = -0.05f;
                changeGearAmplitude = 1.2f;
                carCameraGearZSpeed = 5f;
                break;
            case 5:
                bodyRotationY = 4f;
                bodyRotationX = 2;
                bodyRotationZ = 4f;
                carCameraGearZ = -0.15f;
                carCameraSpeedUpZ = -0.05f;
                changeGearAmplitude = 1;
                carCameraGearZSpeed = 5f;
                break;
        }
        #region "一步优化"
        // Whatever the index, the body tilt factors end as 3, -2 and 1.5. Only the camera kick,
        // bounce amplitude and kick decay rate differ per gear.
        bodyRotationY = 3;
        bodyRotationX = -2;
        bodyRotationZ = 1.5f;
        #endregion
    }

    void OnCollisionEnter(Collision col)
    {
        if (col.gameObject.CompareTag("Wall"))
        {
            destroyPosition = transform.position;
            // Revive puts the car back midway between markers 1 and 2, at the crash's z.
            destroyPosition.x = (RoadManagerLc.Instance.roadXPoses[1].position.x + RoadManagerLc.Instance.roadXPoses[2].position.x) * 0.5f;
            isDestroyed = true;
            carControllerAudio.PlayCrash();
            DisableCar();
        }
        else if (col.gameObject.CompareTag("AI"))
        {
            // The car is wrecked only by a speed difference above 1 km/h, in a mode other than No,
            // with timer time left. Otherwise it loses 54 km/h, which the next move step raises
            // back to startSpeed if needed, and a horn plays.
            if (!isDestroyed && Mathf.Abs(speed - col.gameObject.GetComponent<AiCarControllerLineLc>().speed) > 1f && gameMode != GameModeLc.No && gameModeTimerRunTime > 0)
            {
                destroyPosition = transform.position;
                isDestroyed = true;
                carControllerAudio.PlayCrash();
                DisableCar();                
            }
            else
            {
                speed -= 54;
                // Range with integer bounds returns 0 or 1, so each horn has an even chance.
                if (UnityEngine.Random.Range(0, 2) == 1)
                {
                    carControllerAudio.PlayCarHorn0ClipAudio();
                }
                else
                {
                    carControllerAudio.PlayCarHorn1ClipAudio();
                }
            }
        }
    }

    //车辆消失
    public void DisableCar()
    {
        carControllerAudio.StopMoca();
        carControllerAudio.StopEngineAudio();
        // Distance returns this stored value while isDestroyed is set.
        distance = Mathf.Abs(transform.position.z - startPos.z);
        // Only the body, collider, audio and car animator are switched off, so this component
        // keeps updating.
        car.gameObject.SetActive(false);
        transform.GetComponent<BoxCollider>().enabled = false;
        carControllerAudio.enabled = false;
        if (gameType == GameTypeLc.Car)
        {
            transform.GetComponent<CarControllerLineAnimLc>().enabled = false;
        }
        TriggerCarSparkLc[] triggerSparks = GetComponentsInChildren<TriggerCarSparkLc>();
        foreach (TriggerCarSparkLc spark in triggerSparks)
        {
            spark.HideSpark();
        }
    }

    void OnCollisionExit(Collision col)
    {
        // Leaving a wall calls StopMoca. DisableCar also calls it.
        if (col.gameObject.CompareTag("Wall"))
        {
            carControllerAudio.StopMoca();
        }
    }

    public void Revive()
    {
        // Timer mode also gets 30 s below, which lets AI hits wreck the car again, since that
        // check needs time left.
        speed = startSpeed;
        // Only a crash sets destroyPosition; after time is up the car goes on from where it is.
        if (isDestroyed)
        {
            transform.position = destroyPosition;
        }
        car.gameObject.SetActive(true);
        transform.GetComponent<BoxCollider>().enabled = true;
        carControllerAudio.enabled = true;

        //保证摩托车不被禁用
        enabled = true;

        if (gameType == GameTypeLc.Car)
        {
            transform.GetComponent<CarControllerLineAnimLc>().enabled = true;
        }

        if (gameMode == GameModeLc.Timer)
        {
            gameModeTimerRunTime += 30;
        }

        // Cleared last because the position restore above reads it. From here Distance is measured
        // live from startPos again.
        isDestroyed = false;
    }
}
