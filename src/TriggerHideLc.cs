/*
 * Removes AI cars that reach this trigger. Each one is taken out of the shared aiCars list and
 * destroyed, which frees room under the spawn cap.
 */
using UnityEngine;

public class TriggerHideLc : MonoBehaviour
{
    private AiCarsInPlayLc aiCarsInPlay;

    void Start()
    {
        aiCarsInPlay = AiCarsInPlayLc.Instance();
    }

    void OnTriggerEnter(Collider col)
    {
        if (col.CompareTag("AI"))
        {
            // Removed before destruction, so the list never holds a destroyed car from this path.
            aiCarsInPlay.aiCars.Remove(col.GetComponent<AiCarControllerLineLc>());
            Destroy(col.gameObject);
        }
    }
}
