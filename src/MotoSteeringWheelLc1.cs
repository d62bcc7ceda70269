/*
 * Turns the handlebars about local y only, easing yaw toward the starting angle plus 20 degrees
 * per unit of steerInput.
 */
using UnityEngine;

public class MotoSteeringWheelLc1 : MonoBehaviour
{
    private CarControllerLineLc playerCar;
    private Quaternion originalRotation;
    private Vector3 originalEuler;
    private float accelInput;
    private GamesLc game;
    private Vector3 tmpEuler;
    private float leanValue = 20f;
    private float leanSpeed = 5;
    private float st = 0.08783784f;
    void Start()
    {
        playerCar = PlayerCarsInPlayLc.Instance().playerCar;
        originalRotation = transform.localRotation;
        originalEuler = transform.localEulerAngles;
        tmpEuler = transform.localEulerAngles;
        game = GameMgrLc.Instance().game;
    }

    void Update()
    {
        float lerpV = originalEuler.y + leanValue * playerCar.steerInput;
        // The factor is 5 times deltaTime times Sensitivity, so at 60 fps with Sensitivity 1 each
        // frame closes about 8% of the remaining gap.
        tmpEuler.y = Mathf.Lerp(tmpEuler.y, lerpV, leanSpeed * Time.deltaTime * game.Sensitivity);
        transform.localRotation = Quaternion.Euler(tmpEuler);
    }
}
