/*
 * Holds one CarLc for each GameDataLc.carName entry, plus the selected car, which starts as car 0,
 * in a singleton made on first use. Each CarLc reads its lock state and level from PlayerPrefs and
 * its current stats from the GameDataLc tables at [id, Level, 2].
 */
using System.Collections.Generic;
using PreviewLabs;

public class CarManagerLc
{
    private static CarManagerLc instance = null;

    public static CarManagerLc Instance()
    {
        if (instance == null)
        {
            instance = new CarManagerLc();
        }
        return instance;
    }

    public List<CarLc> cars = new List<CarLc>();
    private CarLc currentCar;

    private CarManagerLc()
    {
        for (int i = 0; i < GameDataLc.carName.Length; i++)
        {
            cars.Add(new CarLc(i));
        }
        currentCar = cars[0];
    }

    /// <summary>
    /// The selected car. A locked car is not taken.
    /// </summary>
    public CarLc CurrentCar
    {
        get { return currentCar; }
        set
        {
            // A locked car is dropped without any error, so callers must compare ids to learn
            // whether the change happened.
            if (!value.Locked)
            {
                currentCar = value;
            }
        }
    }
}

/// <summary>
/// 车辆：解锁状态与等级保存在 PlayerPrefs，性能数值来自 GameDataLc 的表（第三列为数值）
/// </summary>
public class CarLc
{
    public int id;

    public CarLc(int id)
    {
        this.id = id;
    }

    /// <summary>
    /// Only car 0 is unlocked until a purchase unlocks another.
    /// </summary>
    public bool Locked
    {
        // When the key is missing the default is id != 0, so only car 0 starts unlocked.
        get { return PlayerPrefs.GetBool("Car" + id + "Locked", id != 0); }
        set { PlayerPrefs.SetBool("Car" + id + "Locked", value); }
    }

    public int Level
    {
        // A car that was never upgraded reads as level 0.
        get { return PlayerPrefs.GetInt("Car" + id + "Level", 0); }
    }

    public float CurrentMaxSpeed { get { return GameDataLc.carMaxSpeed[id, Level, 2]; } }
    public float CurrentAcc { get { return GameDataLc.carAcc[id, Level, 2]; } }
    public float CurrentBrake { get { return GameDataLc.carBrake[id, Level, 2]; } }
    public float CurrentFuel { get { return GameDataLc.carNos[id, Level, 2]; } }
}
