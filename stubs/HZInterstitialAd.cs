// Stand-in for the HeyZap SDK's HZInterstitialAd: it shows no ad and logs each request.
using UnityEngine;

public static class HZInterstitialAd
{
	public static void show(string tag) { Debug.Log("HZInterstitialAd: interstitial '" + tag + "'"); }
}
