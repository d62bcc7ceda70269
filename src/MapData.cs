/// <summary>
/// Holds a map's name, its unlock type and its price as plain public fields.
/// </summary>
public class MapData
{
    public string mapName;

    public UnLockType unLockType;

    public float price;
}
