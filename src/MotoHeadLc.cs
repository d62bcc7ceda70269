/*
 * Turns the rider's head in yaw toward the starting angle plus 20 degrees times steerInput, eased
 * by Sensitivity each frame.
 */
using UnityEngine;

public class MotoHeadLc : MonoBehaviour
{
    private CarControllerLineLc playerCar;
    private Vector3 originalEuler;
    private Vector3 tmpEuler;
    private float leanValue = 20f;
    private float accelInput;
    private float leanSpeed = 5;
    private GamesLc game;
    private float st = 0.08783784f;
    void Start()
    {
        playerCar = PlayerCarsInPlayLc.Instance().playerCar;
        originalEuler = transform.localEulerAngles;
        tmpEuler = originalEuler;
        game = GameMgrLc.Instance().game;
    }

    void Update()
    {
        // A steerInput of -1 targets original.y minus 20; tmpEuler keeps the x and z it had at
        // Start.
        float lerpV = originalEuler.y + leanValue * playerCar.steerInput;
        tmpEuler.y = Mathf.Lerp(tmpEuler.y, lerpV, leanSpeed * Time.deltaTime * game.Sensitivity);
        transform.localRotation = Quaternion.Euler(tmpEuler);
    }
}
