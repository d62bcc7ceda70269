/*
 * Shows the run's results after a crash or when time is up. ShowResult disables the player car,
 * fills the five result texts, switches on Broken or ContinueView, and shows the panel. Continue
 * stores Revive as the reward callback and asks for a rewarded video; once Revive is called, it
 * revives the car and brings back the play panel.
 */
using UnityEngine;

/// <summary>
/// 结束界面：撞车（Broken）或时间到（ContinueView），显示本局结果；Continue 看视频复活
/// </summary>
public class OverPanel : BasePanel<OverPanel>
{
    public OverPanel()
    {
        gameState = GameState.OVER_PANEL;
    }

    public void ShowBrokenPanel()
    {
        ShowResult(true);
    }

    public void ShowContinuePanel()
    {
        ShowResult(false);
    }

    void ShowResult(bool broken)
    {
        CarControllerLineLc playerCar = PlayerCarsInPlayLc.Instance().playerCar;
        // The wreck stays where it is until Revive enables the car again.
        playerCar.enabled = false;
        TxtDict["Score"].text = ((int)playerCar.score).ToString();
        TxtDict["Distance"].text = ((int)playerCar.Distance).ToString();
        TxtDict["NearMiss"].text = playerCar.nearMiss.ToString();
        TxtDict["HighSpeed"].text = playerCar.highSpeedRunTime.ToString("F1");
        TxtDict["WrongWay"].text = playerCar.errorRoadRunTime.ToString("F1");
        // Transform.Find also finds inactive children, which matters because one of the two views
        // is always switched off.
        panelObj.transform.Find("Broken").gameObject.SetActive(broken);
        panelObj.transform.Find("ContinueView").gameObject.SetActive(!broken);
        ShowPanel();
    }

    protected override void OnBtnClick(GameObject obj)
    {
        base.OnBtnClick(obj);
        if (obj.name == "Continue")
        {
            // The callback is stored before the ad is requested, so it is already in place when
            // the reward comes in.
            GameInterface.rewardAction = Revive;
            Ads.ads.showRewardedVideoAd();
        }
    }

    void Revive()
    {
        PlayerCarsInPlayLc.Instance().playerCar.Revive();
        HidePanel();
        BasePanel<PlayPanel>.Instance.ShowPanel();
    }
}
