/// <summary>
/// Static shortcuts to Ads: an interstitial with no callback, and the saved remove-ads flag.
/// </summary>
public class AdsManager
{
    public static void ShowFullAds()
    {
        Ads.ads.showInterstitialAd(null);
    }

    public static void SetRemoveAds(bool removeAds)
    {
        Ads.bRemoveAds = removeAds;
    }
}
