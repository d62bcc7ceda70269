/*
 * Keeps ad, analytics and app identifiers as static members, so any script can read them without
 * an instance.
 */
using UnityEngine;

public class AdsIds {

	/// <summary>
	/// Static but not readonly, so any code may reassign these at runtime.
	/// </summary>
	public static string admobBannerId = "ca-app-pub-0000000000000000/0000000000";
	public static string admobFullId = "ca-app-pub-0000000000000000/0000000000";

	// unity
	public static string unityId = "YOUR_UNITY_GAME_ID";
	
	// google analysis
	public static string googleAnalysisId = "UA-00000000-0";

	// chartboost ads

	public static string chartboostAppId = "YOUR_CHARTBOOST_APP_ID";
	public static string chartboostAppSign = "YOUR_CHARTBOOST_APP_SIGNATURE";

	/// <summary>
	/// Unlike the fields above, these constants are fixed at compile time and cannot be reassigned.
	/// </summary>
	public const string game1 = "com.racing.in.car.d";
	public const string game2 = "com.racing.in.bar.c";
	public const string game3 = "com.racing.traffic.high.speed.rths";
	public const string game4 = "com.road.racer.endless.rre";
	public const string game5 = "com.racing.traffic.rt";

}
