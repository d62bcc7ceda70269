/*
 * Shows a spark effect at this trigger's position while it touches an AI car, a wall or a police
 * car, and hides it on exit.
 */
using UnityEngine;

public class TriggerCarSparkLc : MonoBehaviour {
    public GameObject spark;

    void Start()
    {
        spark.SetActive(false);
    }

    void OnTriggerEnter(Collider col)
    {
        if (col.CompareTag("AI") || col.CompareTag("Wall") || col.CompareTag("Police"))
        {
            if (!spark.activeSelf)
            {
                spark.SetActive(true);
            }

            // Repositioned on every qualifying entry, even if the spark is already showing.
            spark.transform.position = this.transform.position;
        }
    }

    void OnTriggerExit(Collider col)
    {
        // Leaving any one of these colliders hides the spark, even if another is still touching.
        if (col.CompareTag("AI") || col.CompareTag("Wall") || col.CompareTag("Police"))
        {
            spark.SetActive(false);
        }
    }

    public void HideSpark()
    {
        spark.SetActive(false);
    }
}
