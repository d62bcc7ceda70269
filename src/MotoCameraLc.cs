/*
 * Tilts the camera each frame from its starting local rotation. It pitches by 3 degrees while
 * braking hard above speed 35 and rolls with steerInput.
 */
using UnityEngine;

public class MotoCameraLc : MonoBehaviour
{
    private CarControllerLineLc playerCar;
    private Vector3 originalEuler;
    private float rotationY = 15;
    private float rotationZ = 10;
    private float carCameraXAngle = 5;
    private float carCameraXAngleSpeed = 5;
    void Start()
    {
        playerCar = PlayerCarsInPlayLc.Instance().playerCar;
        originalEuler = transform.localEulerAngles;
        rotationY = playerCar.bodyMotoRotationY;
    }

    void Update()
    {
        // Both conditions are required, and brakeInput must equal exactly 1.
        if (playerCar.brakeInput == 1 && playerCar.speed > 35)
        {
            carCameraXAngle = 3;
        }
        else
        {
            carCameraXAngle = 0;
        }
        Vector3 tmpEuler = originalEuler;
        tmpEuler.x += carCameraXAngle;
        tmpEuler.z += rotationZ * playerCar.steerInput;
        Quaternion targetRotation = Quaternion.Euler(tmpEuler);
        // Blends the raw quaternion x and z components from the current rotation, while y and w
        // come straight from the target.
        targetRotation.x = Mathf.Lerp(transform.localRotation.x, targetRotation.x, Time.deltaTime * carCameraXAngleSpeed);
        targetRotation.z = Mathf.Lerp(transform.localRotation.z, targetRotation.z, Time.deltaTime * 5);

        transform.localRotation = targetRotation;
    }
}
