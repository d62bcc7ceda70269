/*
 * Add-time pickup behaviour. While the player is inside the pickup's trigger, it flags the player
 * car and shows the add-time UI. The pickup deactivates itself when it meets a HideAddTime trigger
 * or falls behind the player, which lets AddTimeInPlayLc reuse it.
 */
using UnityEngine;

public class AddTimeLc : MonoBehaviour
{
    private CarControllerLineLc playerCar;
    
    void Start()
    {
        playerCar = PlayerCarsInPlayLc.Instance().playerCar;
    }

    void OnTriggerEnter(Collider col)
    {
        if (col.CompareTag("Player"))
        {
            BasePanel<PlayPanel>.Instance.ShowAddTime();
            // The flag stays set until the player leaves the trigger, so its effect lasts for the
            // whole overlap.
            playerCar.isAddTime = true;
        }
        else if (col.CompareTag("HideAddTime"))
        {
            gameObject.SetActive(false);
        }
    }
    void OnTriggerExit(Collider col)
    {
        if (col.CompareTag("Player"))
        {
            BasePanel<PlayPanel>.Instance.HideAddTime();
            playerCar.isAddTime = false;
        }
    }

    void Update()
    {
        // Hides the pickup once it is more than 50 units behind the player on z, in the road's
        // direction.
        if ((RoadManagerLc.Instance.direction ? 1 : -1) * (playerCar.transform.position.z - transform.position.z) > 50)
        {
            gameObject.SetActive(false);
        }
    }
}
