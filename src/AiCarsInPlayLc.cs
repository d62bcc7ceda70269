/*
 * Spawns the AI traffic and decides whether it may move. SpawnAiCars runs in play and
 * SpawnAiCarsForStartUpAnim runs in the intro. Both scan every SpawnRectLc and spawn a car there
 * when the rect is empty and its own random timer has elapsed, while fewer than aiCarNum cars
 * exist. TriggerHideLc removes destroyed cars from aiCars, which keeps that cap accurate.
 * CheckCanMove sets the shared AiCarControllerLineLc.canMove flag from the nearest same-direction
 * car ahead of the player. Init must run before any of these coroutines, because it sizes the
 * per-rect timer arrays.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;


public class AiCarsInPlayLc
{
    private static AiCarsInPlayLc instance = null;

    public static AiCarsInPlayLc Instance()
    {
        if (instance == null)
        {
            instance = new AiCarsInPlayLc();
        }
        return instance;
    }
    public static AiCarsInPlayLc NewInstance()
    {
        instance = new AiCarsInPlayLc();
        return instance;
    }

    [HideInInspector]
    public bool is01WayRunReverse = true;
    public List<AiCarControllerLineLc> aiCars = new List<AiCarControllerLineLc>();

    private SpawnRectLc[] spawnRectes;
    private float[] spawnTimes;
    private float[] spawnResetTimes;

    /// <summary>
    /// Gap along z beyond which the nearest same-direction car ahead counts as too far, and AI
    /// movement is switched off.
    /// </summary>
    private float stopMoveDistance = 206f;

    /// <summary>
    /// Cap on live AI cars. Spawning pauses while aiCars holds this many.
    /// </summary>
    private int aiCarNum = 12;
    /// <summary>
    /// Prefabs are named CarAI0 to CarAI18; the random index excludes this value.
    /// </summary>
    private int aiCarsTotalCount = 19;
    private float longTimeXs;
    private float longTime = 30;
    private float startTime;
    /// <summary>
    /// Spawn-rate factor. Over longTime seconds it ramps from the first entry of makeAiCarXsMaxMin
    /// up to the second, then stays there.
    /// </summary>
    private float makeAiCarXs = 0.45f;
    private float[] makeAiCarXsMaxMin = new float[] { 0.1f, 0.45f };
    private float offset;

    public void Init()
    {
        spawnRectes = Object.FindObjectsOfType<SpawnRectLc>();
        spawnTimes = new float[spawnRectes.Length];
        spawnResetTimes = new float[spawnRectes.Length];
        // The integer overload returns 0 or 1, so each direction layout has an even chance.
        is01WayRunReverse = Random.Range(0, 2) == 0;
        makeAiCarXs = makeAiCarXsMaxMin[0];
        startTime = Time.time;
        // Reciprocal of longTime, used to turn elapsed seconds into a 0 to 1 ramp fraction.
        longTimeXs = 1 / longTime;
    }

    public System.Collections.IEnumerator SpawnAiCars()
    {
        for (int i = 0; i < spawnResetTimes.Length; i++)
        {
            // The spawn gap shrinks as the player speeds up past startSpeed. With waitTimeB 0.3,
            // waitTimeR is 0.7 and the gap is drawn between 1.4 and 3.5 seconds.
            var waitTimeB = makeAiCarXs * PlayerCarsInPlayLc.Instance().playerCar.maxSpeedXs2 * (PlayerCarsInPlayLc.Instance().playerCar.speed - CarControllerLineLc.startSpeed);
            var waitTimeR = 1f - waitTimeB;
            spawnResetTimes[i] = Random.Range(2 * waitTimeR, 5 * waitTimeR);
            spawnTimes[i] = Time.time;
        }

        while (true)
        {
            // One lateral jitter value, within 20 percent of a lane width, is drawn per pass and
            // shared by every car spawned in that pass.
            offset = Random.Range(-RoadManagerLc.Instance.oneRoadWidth * 0.2f, RoadManagerLc.Instance.oneRoadWidth * 0.2f);

            if (Time.time - startTime > longTime)
            {
                makeAiCarXs = makeAiCarXsMaxMin[1];
            }
            else
            {
                // Linear ramp. At 15 seconds the factor is 0.1 + 0.35 × 0.5 = 0.275.
                makeAiCarXs = makeAiCarXsMaxMin[0] + (makeAiCarXsMaxMin[1] - makeAiCarXsMaxMin[0]) * (longTimeXs * (Time.time - startTime));
            }

            yield return new WaitForSeconds(0.025f);
            if (aiCars.Count < aiCarNum)
            {
                for (int i = 0; i < spawnRectes.Length; i++)
                {
                    // A rect stays blocked while any AI car overlaps it, which stops cars being
                    // spawned on top of each other.
                    if (spawnRectes[i].canSpawn)
                    {
                        if (Time.time - spawnTimes[i] >= spawnResetTimes[i])
                        {
                            switch (GameMgrLc.Instance().game.gameMode)
                            {
                                case GameModeLc.One://生成汽车无方向运动
                                    SpawnAiCarsModeOne(spawnRectes[i]);
                                    break;
                                case GameModeLc.Two://生成0-1号汽车方向一致，生成2-3号汽车方向一致，且与0-1号方向不一致
                                    SpawnAiCarsModeTwo(spawnRectes[i]);
                                    break;
                                case GameModeLc.Timer:
                                    SpawnAiCarsModeOne(spawnRectes[i]);
                                    break;
                                case GameModeLc.No:
                                    SpawnAiCarsModeOne(spawnRectes[i]);
                                    break;
                                default:
                                    break;
                            }

                            // The timer is re-armed only after a spawn, using the current speed
                            // and ramp factor.
                            var waitTimeB = makeAiCarXs * PlayerCarsInPlayLc.Instance().playerCar.maxSpeedXs2 * (PlayerCarsInPlayLc.Instance().playerCar.speed - CarControllerLineLc.startSpeed);
                            var waitTimeR = 1f - waitTimeB;
                            spawnResetTimes[i] = Random.Range(2 * waitTimeR, 5 * waitTimeR);
                            spawnTimes[i] = Time.time;
                        }
                    }
                }
            }
        }
    }
    /// <summary>
    /// Intro variant. It uses a fixed 2 to 5 second gap that ignores player speed, always uses
    /// mode-one placement, and polls every 0.1 s.
    /// </summary>
    public System.Collections.IEnumerator SpawnAiCarsForStartUpAnim()
    {
        for (int i = 0; i < spawnResetTimes.Length; i++)
        {
            spawnResetTimes[i] = Random.Range(2f, 5f);
            spawnTimes[i] = Time.time;
        }

        while (true)
        {
            yield return new WaitForSeconds(0.1f);
            if (aiCars.Count < aiCarNum)
            {
                for (int i = 0; i < spawnRectes.Length; i++)
                {
                    if (spawnRectes[i].canSpawn)
                    {
                        if (Time.time - spawnTimes[i] >= spawnResetTimes[i])
                        {
                            SpawnAiCarsModeOne(spawnRectes[i]);

                            spawnResetTimes[i] = Random.Range(2f, 5f);
                            spawnTimes[i] = Time.time;
                        }
                    }
                }
            }
        }
    }

    private void SpawnAiCarsModeOne(SpawnRectLc sr)
    {
        Vector3 pos = sr.transform.position;
        // Shifts the car sideways by the current pass's jitter.
        pos.x = pos.x + offset;
        aiCars.Add((GameObject.Instantiate(ResManagerLc.Instance().LoadPrefab("AiCars/CarAI" + Random.Range(0, aiCarsTotalCount)), pos,
             sr.transform.rotation) as GameObject).GetComponent<AiCarControllerLineLc>());
    }
    private void SpawnAiCarsModeTwo(SpawnRectLc sr)
    {
        // Flips the car 180 degrees on the lanes that run the other way. When is01WayRunReverse is
        // true those are lanes 0 and 1, otherwise lanes 2 and 3.
        bool direAlt = false;
        if (is01WayRunReverse)
        {
            if (sr.atWhichWay == 0 || sr.atWhichWay == 1)
            {
                direAlt = true;
            }
        }
        if (!is01WayRunReverse)
        {
            if (sr.atWhichWay == 2 || sr.atWhichWay == 3)
            {
                direAlt = true;
            }
        }

        Vector3 pos = sr.transform.position;
        pos.x = pos.x + offset;
        aiCars.Add((GameObject.Instantiate(ResManagerLc.Instance().LoadPrefab("AiCars/CarAI" + Random.Range(0, aiCarsTotalCount)), pos,
             direAlt ? Quaternion.Euler(sr.transform.eulerAngles.x, sr.transform.eulerAngles.y + 180,
             sr.transform.eulerAngles.z) : sr.transform.rotation) as GameObject)
            .GetComponent<AiCarControllerLineLc>());
        // Marks the new car, the last one added, as oncoming when it was flipped. CheckCanMove
        // ignores cars whose direction is false.
        aiCars[aiCars.Count - 1].direction = !direAlt;
    }

    public void EnableAiCars()
    {
        for (int i = 0; i < aiCars.Count; i++)
        {
            aiCars[i].GetComponent<AiCarControllerLineLc>().enabled = true;
        }
    }

    public System.Collections.IEnumerator CheckCanMove()
    {
        CarControllerLineLc playerCar = PlayerCarsInPlayLc.Instance().playerCar;
        while (true)
        {
            // Starts at the maximum so that, with no qualifying car, the distance test below turns
            // movement off.
            float lastCarDistance = float.MaxValue;
            for (int i = 0; i < aiCars.Count; i++)
            {
                // Only cars going the player's way count. Whether "ahead" means a larger or a
                // smaller z depends on the road direction.
                if (aiCars[i].direction)
                {
                    if (RoadManagerLc.Instance.direction)
                    {
                        if (aiCars[i].transform.position.z > playerCar.transform.position.z)
                        {
                            float f = Mathf.Abs(aiCars[i].transform.position.z - playerCar.transform.position.z);
                            if (f < lastCarDistance)
                            {
                                lastCarDistance = f;
                            }
                        }
                    }
                    else if (!RoadManagerLc.Instance.direction)
                    {
                        if (aiCars[i].transform.position.z < playerCar.transform.position.z)
                        {
                            float f = Mathf.Abs(aiCars[i].transform.position.z - playerCar.transform.position.z);
                            if (f < lastCarDistance)
                            {
                                lastCarDistance = f;
                            }
                            Debug.Log("lastCarDistance:" + lastCarDistance);
                        }
                    }
                }
            }

            // Movement stays on only while some same-direction car is within 206 units ahead. For
            // example, a car 150 ahead enables it, and one 250 ahead disables it.
            if (lastCarDistance >= stopMoveDistance)
            {
                AiCarControllerLineLc.canMove = false;
            }
            else
            {
                AiCarControllerLineLc.canMove = true;
            }
            yield return new WaitForSeconds(0.1f);
        }
    }
}
