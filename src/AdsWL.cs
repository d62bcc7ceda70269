using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Xml;
using UnityEngine;

/// <summary>
/// The promotion list: an XML file of promoted games, kept as WL.wat and fetched from the
/// promotion server. Its root holds where the buttons stand in each state; each game element is
/// one promoted game.
/// </summary>
public class AdsWL
{
    /// <summary>
    /// The promotion server's address of the list; image addresses in the list are relative to it.
    /// </summary>
    public static string url = "http://localhost/WL.xml";
    public static GameWLManager gameWLManager = new GameWLManager();
    public static bool bUpdateImageToBtn = false;

    public void ParseGamesXml(string info)
    {
        XmlDocument doc = new XmlDocument();
        doc.LoadXml(info);
        XmlElement root = doc.DocumentElement;
        GameWLManager manager = new GameWLManager();
        manager.menuShowPos = Pos(root, "menu");
        manager.exitShowPos = Pos(root, "exit");
        manager.playShowPos = Pos(root, "play");
        manager.storeShowPos = Pos(root, "store");
        foreach (XmlElement e in root.GetElementsByTagName("game"))
        {
            GameWL game = new GameWL();
            game.adtype = int.Parse(e.GetAttribute("type"));
            game.package = e.GetAttribute("package");
            game.img = new Uri(new Uri(url), e.GetAttribute("img")).ToString();
            game.filename = e.GetAttribute("filename");
            game.bMenuShow = e.GetAttribute("menu") == "1";
            game.bExitShow = e.GetAttribute("exit") == "1";
            game.bPlayShow = e.GetAttribute("play") == "1";
            game.bStoreShow = e.GetAttribute("store") == "1";
            game.showinterval = float.Parse(e.GetAttribute("interval"));
            game.showcount = int.Parse(e.GetAttribute("count"));
            manager.gameWLS.Add(game);
        }
        gameWLManager = manager;
    }

    private static Vector2 Pos(XmlElement root, string name)
    {
        string[] xy = root.GetAttribute(name).Split(',');
        return new Vector2(float.Parse(xy[0]), float.Parse(xy[1]));
    }

    /// <summary>
    /// Fetches the list from the server, keeps it as WL.wat and downloads each game's image.
    /// </summary>
    public IEnumerator getAds()
    {
        WWW www = new WWW(url);
        yield return www;
        if (!string.IsNullOrEmpty(www.error))
        {
            Debug.Log(www.error);
            yield break;
        }
        FileManager fileManager = new FileManager();
        File.WriteAllBytes(fileManager.PathForFile("WL.wat"), www.bytes);
        ParseGamesXml(www.text);
        LcAds.lcAds.DownloadImg();
    }
}

public class GameWLManager
{
    public Vector2 menuShowPos;
    public Vector2 exitShowPos;
    public Vector2 playShowPos;
    public Vector2 storeShowPos;
    public List<GameWL> gameWLS = new List<GameWL>();

    /// <summary>
    /// Loads each game's downloaded image; a game whose image is not there yet keeps none.
    /// </summary>
    public void loadTextures()
    {
        FileManager fileManager = new FileManager();
        foreach (GameWL game in gameWLS)
        {
            string path = fileManager.PathForFile(game.filename);
            if (File.Exists(path))
            {
                game.texture = new Texture2D(2, 2);
                game.texture.name = game.filename;
                game.texture.LoadImage(fileManager.ReadFile(path));
            }
        }
    }
}

/// <summary>
/// One promoted game: adtype 0 is a button, 1 a full-screen promotion.
/// </summary>
public class GameWL
{
    public int adtype;
    public string package;
    public string img;
    public string filename;
    public bool bMenuShow;
    public bool bExitShow;
    public bool bPlayShow;
    public bool bStoreShow;
    public float showinterval;
    public int showcount;
    public int hasShowCount;
    public Texture2D texture;
}
