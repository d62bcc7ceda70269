/*
 * Lazily loads the car and map configuration assets from Resources once and shares them through a
 * single instance. A missing or mistyped asset leaves the matching field null, because of the as
 * cast.
 */
using UnityEngine;

public class GameDataGetLc
{
    private static GameDataGetLc instance;
    public CarInfoConfigSheetSerializableSet carInfoSet;
    public MapInfoConfigSheetSerializableSet mapInfoSet;

    /// <summary>
    /// Loading happens in the constructor, so the first Instance() call pays for both
    /// Resources.Load calls.
    /// </summary>
    public GameDataGetLc()
    {
        carInfoSet = Resources.Load("CarInfoConfigSheetSerializableSet") as CarInfoConfigSheetSerializableSet;
        mapInfoSet = Resources.Load("MapInfoConfigSheetSerializableSet") as MapInfoConfigSheetSerializableSet;
    }

    public static GameDataGetLc Instance()
    {
        if (instance == null)
        {
            instance = new GameDataGetLc();
        }
        return instance;
    }
}
