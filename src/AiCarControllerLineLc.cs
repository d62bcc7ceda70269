/*
 * Moves an AI traffic car forward each frame and turns on its brake light while it is within 10
 * units of the player car along z. When it hits the player, it lights the brake and blinks both
 * indicators. The static canMove flag is shared by every AI car. Start must run first, since it
 * finds the three light children by fixed paths and caches the player car.
 */
using System.Collections;
using UnityEngine;

public class AiCarControllerLineLc : MonoBehaviour
{
	private Rigidbody rigid;
	private int atWhichRoad = 0;

	public float speed;
	[HideInInspector]
	public bool direction = true;
	
	Transform redLight;
	Transform leftYellowLight;
	Transform rightYellowLight;
	Coroutine leftYellowLightRoutine;
	Coroutine rightYellowLightRoutine;
	public static bool canMove = true;
	
	private CarControllerLineLc playerCar;
	private static float startUpSpeed = 50;

	void Start()
	{
		speed = startUpSpeed;
		rigid = GetComponent<Rigidbody>();
		
		redLight = transform.Find("Body/Car/body_LOD0/stops");
		leftYellowLight = transform.Find("Body/Car/body_LOD0/turn_left");
		rightYellowLight = transform.Find("Body/Car/body_LOD0/turn_right");
		redLight.gameObject.SetActive(false);
		leftYellowLight.gameObject.SetActive(false);
		rightYellowLight.gameObject.SetActive(false);
		
		playerCar = PlayerCarsInPlayLc.Instance ().playerCar;
	}
	
	void Update()
	{
		if (!canMove) 
		{
			// With direction true, this matches a car on the player's greater-z side when the road
			// direction is true, and on the smaller-z side when it is false; any other car keeps
			// its current speed.
			if ((direction && RoadManagerLc.Instance.direction && transform.position.z > playerCar.transform.position.z) ||
				(direction && !RoadManagerLc.Instance.direction  && transform.position.z < playerCar.transform.position.z))
				speed = CarControllerLineLc.startSpeed;
		} 
		else
		{
			speed = startUpSpeed;
		}
		// Speed is scaled by 1/3.6, so the start-up speed of 50 moves the car about 13.9 units per
		// second.
		transform.Translate(Vector3.forward * speed *0.2777778f* Time.deltaTime);
		
		if (Mathf.Abs(playerCar.transform.position.z - transform.position.z) <= 10f)
		{
			OpenRedLight();
		}
		else
		{
			CloseRedLight();
		}
	}
	
	public void OpenRedLight()
	{
		if (!redLight.gameObject.activeSelf)
		{
			redLight.gameObject.SetActive(true);
		}
		
	}
	
	public void CloseRedLight()
	{
		if (redLight.gameObject.activeSelf)
		{
			redLight.gameObject.SetActive(false);
		}
	}
	
	public void OpenLeftYellowLight()
	{
		// The null check stops repeat calls, such as repeated collisions, from stacking blink
		// loops; the Close method clears the handle so the loop can start again.
		if (leftYellowLightRoutine == null)
			leftYellowLightRoutine = StartCoroutine(OpenLeftYellowLightInterval());
	}
	
	public void CloseLeftYellowLight()
	{
		if (leftYellowLightRoutine != null)
		{
			StopCoroutine(leftYellowLightRoutine);
			leftYellowLightRoutine = null;
		}
	}
	
	IEnumerator OpenLeftYellowLightInterval()
	{
		while (true)
		{
			leftYellowLight.gameObject.SetActive(true);
			yield return new WaitForSeconds (0.5f);
			leftYellowLight.gameObject.SetActive(false);
			yield return new WaitForSeconds (0.5f);
		}
	}
	
	public void OpenRightYellowLight()
	{
		if (rightYellowLightRoutine == null)
			rightYellowLightRoutine = StartCoroutine(OpenRightYellowLightInterval());
	}
	
	public void CloseRightYellowLight()
	{
		if (rightYellowLightRoutine != null)
		{
			StopCoroutine(rightYellowLightRoutine);
			rightYellowLightRoutine = null;
		}
	}
	
	IEnumerator OpenRightYellowLightInterval()
	{
		while (true)
		{
			rightYellowLight.gameObject.SetActive(true);
			yield return new WaitForSeconds (0.5f);
			rightYellowLight.gameObject.SetActive(false);
			yield return new WaitForSeconds (0.5f);
		}
	}
	
	void OnCollisionEnter(Collision col)  
	{
		if (col.gameObject.CompareTag("Player"))
		{
			OpenRedLight();
			OpenLeftYellowLight();
			OpenRightYellowLight();
		}
		
	}
}
