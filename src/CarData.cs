/// <summary>
/// Holds a car's name, its unlock type and its price as plain public fields.
/// </summary>
public class CarData
{
    public string carName;

    public UnLockType unLockType;

    public float price;
}
