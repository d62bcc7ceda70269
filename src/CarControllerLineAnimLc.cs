/*
 * Drives the child Animator from the sibling CarControllerLineLc: the Steer float eases toward the
 * car's steer input, and whenever the car reports isChangeGear, the GearShift bool is held true
 * for 1.9 seconds.
 */
using UnityEngine;

public class CarControllerLineAnimLc : MonoBehaviour 
{
	Animator animator;
	CarControllerLineLc carController;
	
	float steerInput;
	float gearShiftTime;
	bool isGearShift;
	bool isGearShifting;
	
	void Start()
	{
		animator = GetComponentInChildren<Animator>();
		carController = GetComponent<CarControllerLineLc>();
	}
	
	void Update () 
	{
		// A Lerp factor of deltaTime times 5 closes about a twelfth of the gap per frame at 60
		// fps.
		steerInput = Mathf.Lerp (steerInput, carController.steerInput, Time.deltaTime * 5.0f);
		animator.SetFloat("Steer",steerInput);
		
		if (isGearShift)
		{
			gearShiftTime -= Time.deltaTime;
			
			if (gearShiftTime <= 0)
			{
				isGearShift = false;
				isGearShifting = false;
				animator.SetBool("GearShift", false);
			}
		}
		
		if(carController.isChangeGear && !isGearShifting)
		{
			GearShift();
		}
	}

	public void GearShift()
	{
		animator.SetBool ("GearShift", true);
		gearShiftTime = 1.9f;
		isGearShift = true;
		isGearShifting = true; 
	}
}
