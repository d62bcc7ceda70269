using System.Collections;
using System.IO;
using UnityEngine;

public class FileManager
{
    public string PathForFile(string filename)
    {
        return Path.Combine(Application.persistentDataPath, filename);
    }

    public byte[] ReadFile(string path)
    {
        return File.ReadAllBytes(path);
    }

    /// <summary>
    /// Saves the file at url to path, then asks LcAds to load the images anew.
    /// </summary>
    public IEnumerator DownloadFile(string url, string path)
    {
        WWW www = new WWW(url);
        yield return www;
        if (!string.IsNullOrEmpty(www.error))
        {
            Debug.Log(www.error);
            yield break;
        }
        File.WriteAllBytes(path, www.bytes);
        AdsWL.bUpdateImageToBtn = true;
    }
}
