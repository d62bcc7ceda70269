using UnityEngine;

public class GameManager
{
    public static void SetPackage(string name)
    {
        GameLc.packageName = name;
    }

    /// <summary>
    /// True only when the running app's identifier is the package that was set.
    /// </summary>
    public static bool CheckPackage()
    {
        return Application.identifier == GameLc.packageName;
    }
}
