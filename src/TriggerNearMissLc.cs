/*
 * Counts near misses. The trigger follows the player's car body, and each time an AI car leaves
 * it, the overtake count and score go up, and a side-specific score pop-up and a sound play.
 */
using UnityEngine;

public class TriggerNearMissLc : MonoBehaviour {

    private CarControllerLineLc playerCar;
	void Start ()
	{
        playerCar = PlayerCarsInPlayLc.Instance().playerCar;
        // Parenting at the local origin keeps the trigger centred on the car body as it moves.
        transform.SetParent(playerCar.car);
        transform.localPosition = Vector3.zero;
    }

    void OnTriggerExit(Collider col)
    {
        if (col.CompareTag("AI"))
        {
            // Mode No gives no near-miss rewards.
            if (GameMgrLc.Instance().game.gameMode == GameModeLc.No)
            {
                return;
            }

            playerCar.overtakeCount++;
            // The pop-up goes on the side the passed car is on, judged by world x relative to the
            // player.
            if (col.transform.position.x > transform.position.x)
            {
                BasePanel<PlayPanel>.Instance.ShowRightScore(CarControllerLineLc.OverTakeScore);
            }
            else
            {
                BasePanel<PlayPanel>.Instance.ShowLeftScore(CarControllerLineLc.OverTakeScore);
            }
            playerCar.AddScore();

            AudioManagerInPlayLc.Instance.PlayNearMiss();
        }
    }
}
