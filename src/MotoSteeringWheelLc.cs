/*
 * Turns the handlebars each frame toward a yaw and roll offset from their start pose, scaled by
 * steerInput.
 */
using UnityEngine;

/*
	根据玩家的转向输入，实现物体的转向和滚动效果
 */
public class MotoSteeringWheelLc : MonoBehaviour
{
	private CarControllerLineLc playerCar;

	private Vector3 localEuler;
	private float rotationY = 15f;
	private float rotationZ = 10f;

	void Start()
	{
		playerCar = PlayerCarsInPlayLc.Instance().playerCar;
		localEuler=transform.localEulerAngles;
		// Replaces the 15-degree default with the car's own yaw range.
		rotationY = playerCar.bodyMotoRotationY;
	}
	
	void Update()
	{
		Vector3 tmpEuler = localEuler;
		tmpEuler.y += rotationY * playerCar.steerInput;
		tmpEuler.z += rotationZ * playerCar.steerInput;
		transform.localRotation = Quaternion.Lerp(transform.localRotation, Quaternion.Euler(tmpEuler), Time.deltaTime*10f);
	}
}
