using System;
using PreviewLabs;

public class Ads
{
    public static Ads ads;
    /// <summary>
    /// Runs once the Java side answers an interstitial (AndroidRecMsg).
    /// </summary>
    public static Action action;
    /// <summary>
    /// Set while an ad may have sent the app to the background, so AdsFromResume shows none on return.
    /// </summary>
    public static bool bAdShowing;
    public static bool bShowAdmobIng;

    public static bool bRemoveAds
    {
        get { return PlayerPrefs.GetBool("RemoveAds", false); }
        set { PlayerPrefs.SetBool("RemoveAds", value); }
    }

    public void showInterstitialAd(Action a)
    {
        if (bRemoveAds)
        {
            return;
        }
        action = a;
        bShowAdmobIng = true;
        bAdShowing = true;
        U3dCall.ShowInterstitialAd();
    }

    public void showRewardedVideoAd()
    {
        bAdShowing = true;
        U3dCall.ShowRewardedVideoAd();
    }
}
