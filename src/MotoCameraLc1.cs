/*
 * Eases the camera's yaw and roll toward offsets proportional to steerInput, and its pitch toward
 * a 3-degree brake tilt. It lerps the stored Euler angles each frame and rebuilds the rotation
 * from them.
 */
using UnityEngine;

public class MotoCameraLc1 : MonoBehaviour
{
    private CarControllerLineLc playerCar;
    private float accelInput;
    private Transform motoHead;
    private Vector3 originalEuler;
    private Vector3 tmpEuler;
    private Quaternion originalRotation;
    private float leanZValue = 8f;
    private float leanSpeed = 5;
    private float leanYValue = 20f;
    private float carCameraXAngle = 5;
    private float carCameraXAngleSpeed = 5;

    private float sx = 0.14864865f;
    private float st = 0.08783784f;
    private GamesLc game;
    void Start()
    {
        // These references are read once, so the player car and game must exist before this
        // component starts.
        playerCar = PlayerCarsInPlayLc.Instance().playerCar;
        originalEuler = transform.localEulerAngles;
        tmpEuler = originalEuler;
        originalRotation = transform.rotation;
        game = GameMgrLc.Instance().game;
    }

    void Update()
    {
        // Example: a steerInput of 0.5 targets yaw at original plus 10 and roll at original plus
        // 4.
        float lerpY = originalEuler.y + leanYValue * playerCar.steerInput;
        float lerpZ = originalEuler.z + leanZValue * playerCar.steerInput;
        tmpEuler.z = Mathf.Lerp(tmpEuler.z, lerpZ, leanSpeed * Time.deltaTime * game.Sensitivity);
        tmpEuler.y = Mathf.Lerp(tmpEuler.y, lerpY, leanSpeed * Time.deltaTime * game.Sensitivity);
        if (playerCar.brakeInput == 1 && playerCar.speed > 35)
        {
            carCameraXAngle = 3;
        }
        else
        {
            carCameraXAngle = 0;
        }
        // Pitch easing ignores Sensitivity, unlike yaw and roll.
        tmpEuler.x = Mathf.Lerp(tmpEuler.x, originalEuler.x + carCameraXAngle, carCameraXAngleSpeed * Time.deltaTime);
        transform.localRotation = Quaternion.Euler(tmpEuler);
    }
}
