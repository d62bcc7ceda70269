/*
 * On resuming from pause, shows a full-screen ad unless an ad was flagged as showing when the app
 * left, ads are removed, or under two seconds have passed since the last resume ad.
 */
using UnityEngine;

public class AdsFromResume : MonoBehaviour {

	public static bool bLeft;
	public static bool bShowAdsFromResume = true;
	public static float preTime;

	string msg = string.Empty;

	void OnApplicationPause(bool pause)
	{
		if (pause == false)
		{
			if (Ads.bAdShowing && bLeft)
			{
				Ads.bAdShowing = false;
				bLeft = false;
				bShowAdsFromResume = true;
				return;
			}

			bLeft = false;
			Ads.bAdShowing = false;

			if (Ads.ads != null)
			{
				// A false bShowAdsFromResume skips one resume ad and then resets to true.
				if (Time.realtimeSinceStartup - preTime >= 2 && bShowAdsFromResume && !Ads.bRemoveAds)
				{
					preTime = Time.realtimeSinceStartup;
					AdsManager.ShowFullAds();
				}
				else
					bShowAdsFromResume = true;
			}

			LogsLc.Log("OnApplicationPause:" + pause);
		}
		else
		{
			bLeft = true;
			LogsLc.Log("OnApplicationPause:" + pause);
		}
    }
}
