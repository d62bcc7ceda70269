/*
 * Animates the driver's hands from the sibling CarControllerLineLc. Steering eases toward the
 * car's steer input, and ChangeGear holds the shiftgear bool briefly, then sets the car's
 * isChangeGear and plays the gear-shift sound.
 */
using UnityEngine;

/*
* Description : This script controls the animator component which is responsible for playing animations for hands.
*/

[AddComponentMenu("BoneCracker Games/Realistic Car Controller/Misc/Animator Controller")]
public class HandAniController : MonoBehaviour {

	CarControllerLineLc carController;
	public float steerInput, directionInput; float shiftGearTime; bool isShiftingGear;
	public Animator animator; string driverSteeringParameter = "steer", driverShiftingGearParameter = "shiftgear";

	void Awake(){

		animator = GetComponentInChildren<Animator>();
		carController = GetComponent<CarControllerLineLc>();

	}

	void Update () {

		steerInput = Mathf.Lerp (steerInput, carController.steerInput, Time.deltaTime * 5f);
		animator.SetFloat(driverSteeringParameter, steerInput);

		if(isShiftingGear){

			shiftGearTime -= Time.deltaTime;
			
			// The timer starts at 1.0, so this fires after about 0.25 seconds; setting
			// isChangeGear here is what lets CarControllerLineAnimLc start its 1.9-second
			// GearShift.
			if(shiftGearTime < 0.75f){
				
				animator.SetBool(driverShiftingGearParameter, false);
				isShiftingGear = false;
				carController.isChangeGear = true;
				GetComponent<CarControllerLineAudioLc>().PlayGearShift();
			}
			
		}

	}

	public void ChangeGear(){

			animator.SetBool(driverShiftingGearParameter, true);
			shiftGearTime = 1.0f;
			isShiftingGear = true;

	}

}
