/*
 * Recycles a ring of road segments endlessly. Each time the player hits a segment's
 * TriggerNextRoadLc, the oldest segment jumps forward by distance along z, in the travel
 * direction, and its trigger is re-armed. Lane x positions and the lane width derived from them
 * are shared with the spawners.
 */
using UnityEngine;

public class RoadManagerLc : MonoBehaviour
{
    public static RoadManagerLc Instance;

    public Transform[] roads;
    public Transform[] roadXPoses;
    public float distance;
    private int currentRoad;
    public float oneRoadWidth;
    public Transform playerPos;
    public bool direction = true;
    
    void Awake()
    {
        // Needs at least two lane positions. The lane width is taken as the gap between the first
        // two.
        oneRoadWidth = Mathf.Abs(roadXPoses[1].position.x - roadXPoses[0].position.x);
        Instance = this;
    }

    public void MakeNextRoad()
    {
        // With more than 4 segments, every segment is shown except the one being moved and the one
        // before it, wrapping around. With 6 roads and currentRoad 0, roads 0 and 5 are hidden.
        if (roads.Length > 4)
        {
            for (int i = 0; i < roads.Length; i++)
            {
                roads[i].gameObject.SetActive(true);
            }

            roads[currentRoad].gameObject.SetActive(false);
            if ((currentRoad - 1) < 0)
            {
                roads[roads.Length - 1].gameObject.SetActive(false);
            }
            else
            {
                roads[currentRoad - 1].gameObject.SetActive(false);
            }
        }

        Vector3 pos = roads[currentRoad].transform.localPosition;
        // The segment moves by distance from its own current spot, so distance should equal the
        // ring's total length.
        pos.z = direction ? roads[currentRoad].transform.localPosition.z + distance : roads[currentRoad].transform.localPosition.z - distance;
        roads[currentRoad].transform.localPosition = pos;
        // The true argument finds the trigger even though it was deactivated when it fired.
        roads[currentRoad].gameObject.GetComponentInChildren<TriggerNextRoadLc>(true).gameObject.SetActive(true);

        // Advances cyclically, so the next call moves the following segment.
        currentRoad++;
        if (currentRoad > (roads.Length - 1))
        {
            currentRoad = 0;
        }
    }
}
