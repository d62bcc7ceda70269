/*
 * Creates the player's vehicle for a round and toggles its driving, audio and animation components
 * together.
 */
using UnityEngine;

public class PlayerCarsInPlayLc
{
    private static PlayerCarsInPlayLc instance;

    public static PlayerCarsInPlayLc Instance()
    {
        if (instance == null)
        {
            instance = new PlayerCarsInPlayLc();
        }
        return instance;
    }
    public static PlayerCarsInPlayLc NewInstance()
    {
        instance = new PlayerCarsInPlayLc();
        return instance;
    }

    public CarControllerLineLc playerCar;
    public void Init(bool bAuto)
    {
        // If gameType matches neither case below, the car found here is kept.
        playerCar = Object.FindObjectOfType<CarControllerLineLc>();

        Vector3 pos = RoadManagerLc.Instance.playerPos.position;
        if (!bAuto)
        {
            // Picks a random lane that excludes the first and the last entries. With 5 lane
            // positions, the index is 1, 2 or 3.
            pos.x = RoadManagerLc.Instance.roadXPoses[Random.Range(1, RoadManagerLc.Instance.roadXPoses.Length - 1)].position.x;
        }

        switch (GameMgrLc.gameType)
        {
            case GameTypeLc.Car:
                // The prefab path joins the vehicle folder with the selected car's id, and the car
                // takes the spawn point's rotation.
                playerCar = (GameObject.Instantiate(Resources.Load("Cars/CarOK" + CarManagerLc.Instance().CurrentCar.id), pos,
                    RoadManagerLc.Instance.playerPos.rotation) as GameObject).transform.GetComponent<CarControllerLineLc>();
                break;
            case GameTypeLc.Moto:
                playerCar = (GameObject.Instantiate(Resources.Load("Motos/Moto" + CarManagerLc.Instance().CurrentCar.id), pos,
                   RoadManagerLc.Instance.playerPos.rotation) as GameObject).transform.GetComponent<CarControllerLineLc>();
                break;
        }

        // Manual play passes false, and the start-up animation passes true.
        playerCar.isAutoDriving = bAuto;
    }

    /// <summary>
    /// All three components are switched together, so the car stops moving, sounding and animating
    /// as one.
    /// </summary>
    public void DisablePlayerCars()
    {
        playerCar.GetComponent<CarControllerLineLc>().enabled = false;
        playerCar.GetComponent<CarControllerLineAudioLc>().enabled = false;
        playerCar.GetComponent<CarControllerLineAnimLc>().enabled = false;
    }
    public void EnablePlayerCars()
    {
        playerCar.GetComponent<CarControllerLineLc>().enabled = true;
        playerCar.GetComponent<CarControllerLineAudioLc>().enabled = true;
        playerCar.GetComponent<CarControllerLineAnimLc>().enabled = true;
    }
}
