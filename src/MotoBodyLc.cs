/*
 * Rolls the bike body about its local z-axis against the car's steer value, easing toward that
 * target each frame.
 */
using UnityEngine;

public class MotoBodyLc : MonoBehaviour
{
    private CarControllerLineLc playerCar;
    private Vector3 originalEuler;
    private Vector3 tmpEuler;
    private float leanValue = 3f;
    private float accelInput;
    private float leanSpeed = 5;
    private GamesLc game;
    void Start()
    {
        playerCar = PlayerCarsInPlayLc.Instance().playerCar;
        tmpEuler = originalEuler = transform.localEulerAngles;
        game = GameMgrLc.Instance().game;
    }

    void Update()
    {
        // A steer of 1 gives a target 3 degrees below the starting z; Lerp clamps its factor, so a
        // large deltaTime or Sensitivity jumps straight to the target.
        float lerpZ = originalEuler.z - leanValue * playerCar.steer;
        tmpEuler.z = Mathf.Lerp(tmpEuler.z, lerpZ, leanSpeed * Time.deltaTime * game.Sensitivity);
        transform.localRotation = Quaternion.Euler(tmpEuler);
    }
}
