/*
 * Tests for the promotion screen. One test shows that a failed package check ends the run after a
 * single frame. The rest point AdsWL at the local promo list, load the scene and step frames by
 * hand. They then check the loaded game list, the buttons drawn for each game state, what each
 * click opens, and when the full-screen promotion returns. GameLc.gameState, AdsWL.url and
 * AdsWL.gameWLManager are static, so each test resets them through World.New.
 */
using System.Collections.Generic;
using System.IO;
using System.Linq;
using UnityEngine;
using Xunit;

/// <summary>
/// LcAds's package check always fails here (nothing sets the app's identifier to the package), so
/// the app quits; these tests go on behind the check by running the frames themselves.
/// </summary>
public class PromoTests
{
    static string Data(string file) => Path.Combine(Application.persistentDataPath, file);

    /// <summary>
    /// Sets the game state before the scene loads and gives it a fresh manager, so no list carries
    /// over from another test. It then runs four frames, after which these tests expect the list
    /// and images to be loaded.
    /// </summary>
    static void Promo(GameStateLc state)
    {
        GameLc.gameState = state;
        AdsWL.url = Scenes.PromoList();
        AdsWL.gameWLManager = new GameWLManager();
        Scenes.Promo();
        World.Frames(4);
    }

    [Fact]
    public void FailedPackageCheckQuits()
    {
        World.New();
        GameManager.SetPackage("com.example.racer");
        Assert.False(GameManager.CheckPackage());
        AdsWL.url = Scenes.PromoList();
        Scenes.Promo();
        // Two frames are asked for, but the test expects one, so the quit stops the run early.
        Host.Run(2);
        Assert.True(Host.quit);
        Assert.Equal(1, Host.frames);
    }

    [Fact]
    public void ListComesFromTheKeptFileAndTheServer()
    {
        World.New();
        // "<ads" is not complete XML, so reading the kept file fails, and the list must come from
        // the server.
        File.WriteAllText(Data("WL.wat"), "<ads");
        var logs = new List<string>();
        Host.log = logs.Add;
        Promo(GameStateLc.MENU);
        // Clears the hook so later frames no longer write into this test's list.
        Host.log = null;
        Assert.Contains(logs, l => l.Contains("XmlException"));
        // After the failed read, the kept file holds the server's list text.
        Assert.Equal(File.ReadAllText(new System.Uri(AdsWL.url).LocalPath), File.ReadAllText(Data("WL.wat")));
        Assert.Equal(3, AdsWL.gameWLManager.gameWLS.Count);
        Assert.True(File.Exists(Data("one.png")));
        Assert.Equal(100, AdsWL.gameWLManager.gameWLS[0].texture.width);

        // With an unreachable URL and a new manager, the third game and its texture can only come
        // from the files kept by the first load.
        AdsWL.url = "file:///nowhere/WL.xml";
        AdsWL.gameWLManager = new GameWLManager();
        Scenes.Promo();
        World.Frames(2);
        Assert.Equal("com.example.promoted.full", AdsWL.gameWLManager.gameWLS[2].package);
        Assert.NotNull(AdsWL.gameWLManager.gameWLS[2].texture);
    }

    [Fact]
    public void ButtonsStandPerGameStateAndOpenTheirGame()
    {
        World.New();
        Promo(GameStateLc.MENU);
        Assert.Contains("Button (20, 10, 100x100)", Host.gui);
        Assert.Contains("Button (125, 10, 100x100)", Host.gui);
        // The point (30, 20) falls inside the first button, which spans 20–120 by 10–110.
        Host.ClickGui(30, 20);
        Host.Frame();
        Assert.Equal("asked com.lc.ads.U3dCall.openDownload(com.example.promoted.one)", AndroidJavaClass.calls.Last());
        Host.ClickGui(130, 20);
        Host.Frame();
        Assert.Equal("http://localhost/promoted-two", Host.opened.Single());

        // In GAMEPLAY, only one button is drawn, at a different place.
        GameLc.gameState = GameStateLc.GAMEPLAY;
        Host.Frame();
        Assert.Equal(new[] { "Button (600, 10, 100x100)" }, Host.gui.Where(g => g.StartsWith("Button")));
    }

    [Fact]
    public void FullScreenPromotionClosesAndComesBackByIntervalAndCount()
    {
        World.New();
        Promo(GameStateLc.MENU);
        const string full = "Texture (350, 190, 100x100) full.png";
        Assert.Contains(full, Host.gui);
        // The point (360, 250) lies inside the texture's 350–450 by 190–290 box.
        Host.ClickGui(360, 250);
        Host.Frame();
        Assert.Equal("asked com.lc.ads.U3dCall.openDownload(com.example.promoted.full)", AndroidJavaClass.calls.Last());
        for (int shown = 1; shown <= 3; shown++)
        {
            Host.ClickGui(410, 200);
            World.Frames(2);
            Assert.DoesNotContain(full, Host.gui);
            World.Frames(31 * 60);
            // The promotion comes back after 1860 frames only once (shown = 1). After the second
            // and third close it stays hidden.
            Assert.Equal(shown < 2, Host.gui.Contains(full));
        }
    }
}
