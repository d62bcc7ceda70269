/*
 * Marks a spawn area as blocked while any AI car overlaps it. AiCarsInPlayLc reads canSpawn before
 * placing a car here.
 */
using UnityEngine;
using System.Collections.Generic;

public class SpawnRectLc : MonoBehaviour
{
    public bool canSpawn = true;
    public int atWhichWay;
    private List<Transform> aiCarList = new List<Transform>();
    
    void Start()
    {

    }

    void Update()
    {
    }

    void OnTriggerEnter(Collider col)
    {
        if (col.CompareTag("AI"))
        {
            canSpawn = false;
            // Each entry is tracked, so the rect reopens only when every car has left, not just
            // the first one.
            aiCarList.Add(col.transform);
        }
    }

    void OnTriggerExit(Collider col)
    {
        if (col.tag == "AI")
        {
            Debug.Log("SpawnRectLc OnTriggerExit");
            // Remove drops one matching entry. A car destroyed while inside never triggers its
            // exit, so its entry stays in the list.
            aiCarList.Remove(col.transform);
            if (aiCarList.Count == 0)
            {
                canSpawn = true;
            }
        }
    }
}
