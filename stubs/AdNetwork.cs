// Stand-in for the ad SDKs' AdNetwork: it shows no ad and logs each request.
using UnityEngine;

public static class AdNetwork
{
	public static void loadAdNetwork() { Debug.Log("AdNetwork: load ad networks"); }
	public static void showChartboost() { Debug.Log("AdNetwork: Chartboost interstitial"); }
	public static void showAdMobInterstitial() { Debug.Log("AdNetwork: AdMob interstitial"); }
	public static void showLeadBoltInterstitial() { Debug.Log("AdNetwork: LeadBolt interstitial"); }
}
