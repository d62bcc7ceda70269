using UnityEngine;

public class AdsTest : MonoBehaviour 
{
	// Use this for initialization
	void Awake () 
	{
		GameImp imp = new GameImp ();
		imp.SetInterface (imp);
		
		GameManager.SetPackage ("com.example.tpshoot");
	}
	
	// Update is called once per frame
	void Update () {
	
	}

	/// <summary>
	/// Ads.ads must already be assigned when these buttons are pressed.
	/// </summary>
	public void FullAdsBtn()
	{
		Ads.ads.showInterstitialAd (null);
	}

	public void RewardAdsBtn()
	{
		Ads.ads.showRewardedVideoAd ();
	}
}
