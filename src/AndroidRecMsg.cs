/*
 * Receives string messages from native Android code and dispatches them. Ad-result messages clear
 * Ads.bShowAdmobIng and run the pending Ads.action. Reward messages go to
 * GameInterface.gameInterface.Reward, and purchase messages go to Pay, Payed or Owned.
 */
using UnityEngine;

public class AndroidRecMsg : MonoBehaviour 
{
	public static string AdmobFullOpened = "AdmobFullOpened";
	public static string NotAdmobFull = "NotAdmobFull";
	public static string AdmobReward = "AdmobReward";
	public static string UnityAdsReward = "UnityAdsReward";
	public static string ChartboostAdsReward = "ChartboostAdsReward";
	public static string AdLoaded = "AdAdmobLoaded";
	public static string NoAdLoaded = "NoAdmobAdLoaded";
	void Start()
	{
	}

	public void ReceiveFromAndroid(string str)
	{
		switch (str)
		{
		// This result runs the callback only while a show is flagged as in progress, whereas
		// NotAdmobFull runs it unconditionally; clearing action afterwards keeps it from firing
		// twice.
		case "AdmobFullOpened":
			if (Ads.bShowAdmobIng)
			{
				Ads.bShowAdmobIng = false;
				if (Ads.action!=null){
					Ads.action ();
				}
				Ads.action=null;
			}
			break;
		case "NotAdmobFull":
			Ads.bShowAdmobIng = false;
			if (Ads.action!=null){
				Ads.action ();
			}
			Ads.action = null;
			break;
		case "AdmobReward":
			GameInterface.gameInterface.Reward (str);
			break;
		case "UnityAdsReward":
			GameInterface.gameInterface.Reward (str);
			break;
		case "ChartboostAdsReward":
			GameInterface.gameInterface.Reward (str);
			break;
		case "Reward":
			GameInterface.gameInterface.Reward (str);
			break;
		case "FirstInterstitialAd":
			break;
		}
	}

	public void PayedItemFromAndroid(string str)
	{
		GameInterface.gameInterface.Payed (str);
	}

	public void PayItemFromAndroid(string str)
	{
		GameInterface.gameInterface.Pay (str);
	}

	public void OwnedItemFromAndroid(string str)
	{
		GameInterface.gameInterface.Owned (str);
	}
}
