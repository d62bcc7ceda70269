/*
 * Advances the road loop once each time the player, while not destroyed, enters this trigger.
 */
using UnityEngine;

public class TriggerNextRoadLc : MonoBehaviour
{
    void OnTriggerEnter(Collider col)
    {
        if (col.CompareTag("Player") && !PlayerCarsInPlayLc.Instance().playerCar.isDestroyed)
        {
            // Deactivated so it fires once per lap. MakeNextRoad reactivates it when this segment
            // is moved forward.
            gameObject.SetActive(false);
            RoadManagerLc.Instance.MakeNextRoad();
        }
    }
}
