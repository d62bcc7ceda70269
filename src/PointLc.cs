using UnityEngine;

public class PointLc : MonoBehaviour
{
    public float startZ, endZ;
    private CarControllerLineLc playerCar;
    Vector3 rotate;
    float rx;
    void Start()
    {
        playerCar = PlayerCarsInPlayLc.Instance().playerCar;
        rotate = transform.localEulerAngles;
        // Degrees per km/h. At playerCar.maxSpeed the needle turns by |endZ| from startZ. maxSpeed
        // is read once here; the car sets it in its own Start, which must run first.
        rx = Mathf.Abs(endZ) / playerCar.maxSpeed;
    }

    void Update()
    {
        rotate.z = startZ + rx * playerCar.speed;
        transform.localEulerAngles = rotate;
    }
}
