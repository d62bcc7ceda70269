using UnityEngine;

/// <summary>
/// 调用Java端：广告与商店页面
/// </summary>
public class U3dCall
{
    private static void Call(string method, params object[] args)
    {
        new AndroidJavaClass("com.lc.ads.U3dCall").CallStatic(method, args);
    }

    public static void ShowInterstitialAd()
    {
        Call("showInterstitialAd");
    }

    public static void ShowRewardedVideoAd()
    {
        Call("showRewardedVideoAd");
    }

    public static void OpenDownload(string package)
    {
        Call("openDownload", package);
    }
}
