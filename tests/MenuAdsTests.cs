/*
 * Drives the menu and ads scenes through the World, Scenes and Host helpers and checks what they
 * leave behind. It covers the intro ride, the showroom pieces and their stored paint, and
 * interstitial and rewarded ads answered by a simulated Java side that is recorded in
 * AndroidJavaClass.calls. It also covers when an ad shows on resume, Android purchase callbacks
 * and on-screen logging. Each test begins with World.New before loading its scene.
 */
using System.Linq;
using PreviewLabs;
using UnityEngine;
using Xunit;

public class MenuTests
{
    [Fact]
    public void IntroRideDrivesItselfAmongTraffic()
    {
        World.New();
        Scenes.Menu();
        // Seven seconds of 60 frames is long enough for the auto-driven intro car to pass z 250 in
        // the middle lane (x 0) at a held speed of 140, with traffic spawned and no crash.
        World.Frames(420);
        CarControllerLineLc car = PlayerCarsInPlayLc.Instance().playerCar;
        Assert.True(car.isAutoDriving);
        Assert.Equal(140, car.speed);
        Assert.Equal(0, car.transform.position.x);
        Assert.True(car.transform.position.z > 250);
        Assert.NotEmpty(AiCarsInPlayLc.Instance().aiCars);
        Assert.False(car.isDestroyed);
    }

    [Fact]
    public void ShowroomPiecesTurnMoveAndKeepTheirPaint()
    {
        World.New();
        Scenes.Menu();
        World.Frames(60);
        // After 60 frames the show car has turned 20 degrees and the passing car has reached z
        // 1000/60, about 16.67. Both values are checked to one decimal.
        Assert.Equal(20, GameObject.Find("ShowCar").transform.eulerAngles.y, 1);
        Assert.Equal(1000f / 60, GameObject.Find("PassingCar").transform.position.z, 1);
        // The -1 default can never equal the expected red, so this check proves the menu wrote its
        // default paint into PlayerPrefs.
        Color stored = PlayerPrefs.GetColor("ShowCar_color", new Color(-1, -1, -1, -1));
        Assert.Equal(new Color(0.8f, 0.1f, 0.1f), stored);

        Transform podium = GameObject.Find("Podium").transform;
        float y = podium.eulerAngles.y;
        // Dragging 60 pixels leftwards across the turntable must turn the podium by between 15 and
        // 30 degrees within 30 frames.
        Host.Drag(GameObject.Find("Turntable"), new Vector2(400, 240), new Vector2(340, 240));
        World.Frames(30);
        Assert.InRange(podium.eulerAngles.y - y, 15, 30);

        PlayerPrefs.SetColor("ShowCar_color", new Color(0, 0, 1));
        // Reloading the menu must pick up the blue written just before it, and must not leave a
        // second LoadLevelUnDestroyLc alive.
        Scenes.Menu();
        World.Frames(1);
        Assert.Equal(new Color(0, 0, 1), GameObject.Find("ShowCar").GetComponent<CarPaintMaterialLc>().initColor);
        Assert.Single(Object.FindObjectsOfType<LoadLevelUnDestroyLc>());
    }
}

public class AdsTests
{
    /// <summary>
    /// Shared setup: a fresh world, the ads scene, and one frame so the scene's objects have run
    /// their start-up.
    /// </summary>
    static void AdsScene()
    {
        World.New();
        Scenes.Ads();
        Host.Frame();
    }

    [Fact]
    public void InterstitialRunsItsActionWhenTheJavaSideAnswers()
    {
        AdsScene();
        Host.Click(GameObject.Find("FullAds"));
        // The click only records the request. The simulated Java side answers on the next frame,
        // and after that the showing flag is cleared.
        Assert.Equal("asked com.lc.ads.U3dCall.showInterstitialAd()", AndroidJavaClass.calls.Last());
        Host.Frame();
        Assert.Equal("answered AdmobFullOpened", AndroidJavaClass.calls.Last());
        Assert.False(Ads.bShowAdmobIng);
        int ran = 0;
        // A callback handed to showInterstitialAd runs exactly once, two frames after the request.
        Ads.ads.showInterstitialAd(() => ran++);
        Host.Frame();
        Host.Frame();
        Assert.Equal(1, ran);

        // With ads removed, neither the static call nor the button reaches Java, so the recorded
        // call count stays the same.
        AdsManager.SetRemoveAds(true);
        int asked = AndroidJavaClass.calls.Count;
        AdsManager.ShowFullAds();
        Host.Click(GameObject.Find("FullAds"));
        Assert.Equal(asked, AndroidJavaClass.calls.Count);
    }

    [Fact]
    public void RewardedVideoRewardsThroughTheGameInterface()
    {
        AdsScene();
        bool rewarded = false;
        // The reward callback fires one frame after the click and is then cleared.
        GameInterface.rewardAction = () => rewarded = true;
        Host.Click(GameObject.Find("RewardAds"));
        Host.Frame();
        Assert.True(rewarded);
        Assert.Null(GameInterface.rewardAction);
    }

    [Fact]
    public void ResumeShowsAnAdUnderItsRules()
    {
        AdsScene();
        int Shown() => AndroidJavaClass.calls.Count(c => c.Contains("showInterstitialAd"));
        void Away(float seconds)
        {
            Host.Background(true);
            Host.Run(seconds);
            Host.Background(false);
        }
        // The first return from background, after 2.5 s in play, shows an ad. A return after 1 s
        // away, or after only 0.5 s more in play, shows none. After 2 s more a second ad appears.
        // Once ads are removed nothing more is shown, but the pause change is still logged.
        Host.Run(2.5f);
        Away(0);
        Assert.Equal(1, Shown());
        Away(1);
        Assert.Equal(1, Shown());
        Host.Run(0.5f);
        Away(0);
        Assert.Equal(1, Shown());
        Host.Run(2);
        Away(0);
        Assert.Equal(2, Shown());
        AdsManager.SetRemoveAds(true);
        Host.Run(3);
        Away(0);
        Assert.Equal(2, Shown());
        Assert.Contains("OnApplicationPause:False", LogsLc.logstr);
    }

    [Fact]
    public void JavaCallbacksReachGameImp()
    {
        AdsScene();
        GameObject receiver = GameObject.Find("AndroidRecMsg");
        var cars = CarManagerLc.Instance().cars;
        // Owning car2 unlocks car id 2 and an unknown id changes nothing, so only ids 0 and 2 end
        // up unlocked.
        receiver.SendMessage("OwnedItemFromAndroid", GameImp.car2);
        receiver.SendMessage("OwnedItemFromAndroid", "not.sold");
        Assert.Equal(new[] { 0, 2 }, cars.Where(c => !c.Locked).Select(c => c.id));
        receiver.SendMessage("OwnedItemFromAndroid", GameImp.vipClub);
        // The VIP club item sets three things: the VIP flag, ad removal and the VIP car's unlock.
        Assert.True(PlayerManagerLc.Instance().player.IsVipClub && Ads.bRemoveAds && !cars[GameImp.vipCar].Locked);
        receiver.SendMessage("OwnedItemFromAndroid", GameImp.superGift);
        // The super gift leaves every car unlocked.
        Assert.True(PlayerManagerLc.Instance().player.IsGetedSuperGift);
        Assert.All(cars, c => Assert.False(c.Locked));

        int paid = 0, closed = 0;
        GameInterface.payAction = () => paid++;
        // The paid VIP item runs payAction once. The following message with an unsold id leaves
        // the count at 1.
        receiver.SendMessage("PayedItemFromAndroid", GameImp.vipClub);
        receiver.SendMessage("PayItemFromAndroid", "not.sold");
        Assert.Equal(1, paid);
        Ads.action = () => closed++;
        // An unknown message leaves Ads.action alone. NotAdmobFull runs it once and then clears
        // it.
        receiver.SendMessage("ReceiveFromAndroid", "NotKnown");
        Assert.Equal(0, closed);
        receiver.SendMessage("ReceiveFromAndroid", AndroidRecMsg.NotAdmobFull);
        Assert.Equal(1, closed);
        Assert.Null(Ads.action);
    }

    [Fact]
    public void LogsShowOnScreen()
    {
        AdsScene();
        LogsLc.Log("first");
        Host.Frame();
        // Text passed to LogsLc.Log is drawn as a GUI label on the next frame. Each BugLog call
        // appends a newline followed by its text.
        Assert.Contains("Label first\r\n", Host.gui);
        Log.Instance.BugLog("a");
        Log.Instance.BugLog("b");
        Assert.Equal("\na\nb", Log.Instance.text.text);
    }
}
