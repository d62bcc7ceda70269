/*
 * Shared setup for the tests. Because game state lives in static fields that outlive a test, New
 * resets them all, and the assembly attribute turns off parallel runs so tests never share them at
 * once. Run, Frames, Playing and AiCar build on this to start a race, step frames, and inspect
 * audio and cars.
 */
using System.IO;
using System.Linq;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>A fresh world for each test, and the few steps the tests share.</summary>
public static class World
{
    public static void New()
    {
        // A random folder name means no file kept by an earlier test is seen.
        string data = Path.Combine(Path.GetTempPath(), "racer-tests", Path.GetRandomFileName());
        Scenes.Setup(data);
        GameMgrLc.Instance().game = new GamesLc();
        GameMgrLc.GameState = GameState.PLAY_PANEL;
        GameMgrLc.gameType = GameTypeLc.Moto;
        CarManagerLc.Instance().CurrentCar = CarManagerLc.Instance().cars[0];
        AiCarControllerLineLc.canMove = true;
        Ads.action = null;
        // The chained assignment sets both flags to false.
        Ads.bAdShowing = Ads.bShowAdmobIng = false;
        GameInterface.rewardAction = GameInterface.payAction = null;
        AdsFromResume.bLeft = false;
        AdsFromResume.bShowAdsFromResume = true;
        AdsFromResume.preTime = 0;
        LogsLc.logstr = "";
        GameLc.gameState = GameStateLc.MENU;
    }

    /// <summary>Starts a run past the first-time tip, with the throttle up.</summary>
    public static CarControllerLineLc Run(GameModeLc mode, GameTypeLc type = GameTypeLc.Moto)
    {
        New();
        PlayerManagerLc.Instance().player.IsPlayed = true;
        GameMgrLc.Instance().game.gameMode = mode;
        GameMgrLc.gameType = type;
        Scenes.Play();
        // One frame lets the scene start before the player's car is read.
        Host.Frame();
        return PlayerCarsInPlayLc.Instance().playerCar;
    }

    public static void Frames(int n)
    {
        for (int i = 0; i < n; i++) Host.Frame();
    }

    /// <summary>
    /// True only when some child AudioSource is playing a clip with that name. Sources with no clip
    /// are skipped.
    /// </summary>
    public static bool Playing(Component on, string clip) =>
        on.GetComponentsInChildren<AudioSource>().Any(s => s.isPlaying && s.clip != null && s.clip.name == clip);

    /// <summary>An AI car placed at an offset from the player.</summary>
    public static AiCarControllerLineLc AiCar(Component player, float dx, float dz)
    {
        // Places the car at the player's position shifted by dx on x and dz on z, with no
        // rotation.
        var car = (GameObject)Object.Instantiate(ResManagerLc.Instance().LoadPrefab("AiCars/CarAI0"),
            player.transform.position + new Vector3(dx, 0, dz), Quaternion.identity);
        return car.GetComponent<AiCarControllerLineLc>();
    }
}
