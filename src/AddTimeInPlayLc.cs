/*
 * Keeps at most one add-time pickup cycling ahead of the player. Init must run first, to find the
 * SpawnTime anchor under FollowPlayer. A MonoBehaviour then has to run the SpawnAddTimes
 * coroutine. That coroutine creates the pickup once and afterwards only moves and reactivates it,
 * after AddTimeLc has deactivated it.
 */
using UnityEngine;
using System.Collections.Generic;

public class AddTimeInPlayLc
{
    public List<AddTimeLc> addTimes = new List<AddTimeLc>();
    private AddTimeLc addTime;

    private float spawnTime;
    private float spawnResetTime = 5f;
    private Transform spawnTimeTran;

    public static AddTimeInPlayLc Instance()
    {
        if (instance == null)
        {
            instance = new AddTimeInPlayLc();
        }
        return instance;
    }
    /// <summary>
    /// Replaces the shared instance every time, so the previous round's timer and pickup reference
    /// are dropped, and later Instance() calls return this new object.
    /// </summary>
    public static AddTimeInPlayLc NewInstance()
    {
        instance = new AddTimeInPlayLc();
        return instance;
    }
    public void Init()
    {
        spawnTimeTran = GameObject.Find("FollowPlayer").transform.Find("SpawnTime");
    }

    public System.Collections.IEnumerator SpawnAddTimes()
    {
        spawnTime = Time.time;
        // The integer overload of Random.Range excludes its upper bound, so each delay is a whole
        // number from 5 to 9 seconds.
        spawnResetTime = Random.Range(5, 10);
        while (true)
        {
            yield return new WaitForSeconds(0.5f);

            if (addTime == null || !addTime.gameObject.activeSelf)
            {
                // The delay runs from the last spawn, not from when the pickup was hidden. A
                // pickup hidden late can therefore reappear on the next half-second poll.
                if (Time.time - spawnTime >= spawnResetTime)
                {
                    if (addTime == null)
                    {
                        addTime = (Object.Instantiate(Resources.Load("Props/AddTime")) as GameObject).GetComponent<AddTimeLc>();
                    }

                    Vector3 pos = spawnTimeTran.transform.position;
                    // Keeps the anchor's y and z but snaps x to a randomly chosen lane position.
                    pos.x = RoadManagerLc.Instance.roadXPoses[Random.Range(0, RoadManagerLc.Instance.roadXPoses.Length)].position.x;
                    addTime.transform.position = pos;
                    addTime.gameObject.SetActive(true);

                    spawnResetTime = Random.Range(5, 10);
                    spawnTime = Time.time;
                }
            }
        }
    }

    private static AddTimeInPlayLc instance = null;
}
