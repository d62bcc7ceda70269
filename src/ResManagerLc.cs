using UnityEngine;

public class ResManagerLc
{
    private static ResManagerLc instance = null;

    public static ResManagerLc Instance()
    {
        if (instance == null)
        {
            instance = new ResManagerLc();
        }
        return instance;
    }

    /// <summary>
    /// Path relative to a Resources folder, without extension, as in ResourcePathLc.
    /// </summary>
    public GameObject LoadPrefab(string path)
    {
        return Resources.Load(path) as GameObject;
    }
}
