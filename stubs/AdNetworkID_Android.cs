// Stand-in for the Unity Ads SDK's AdNetworkID_Android: it shows no ad and logs each request.
using System.Collections;
using UnityEngine;

public static class AdNetworkID_Android
{
	public static void InitializeUnityAds(bool testMode) { Debug.Log("AdNetworkID_Android: initialize Unity Ads, test mode " + testMode); }

	/// <summary>A coroutine that logs the request and ends at once.</summary>
	public static IEnumerator ShowUnityAds()
	{
		Debug.Log("AdNetworkID_Android: Unity Ads video");
		yield break;
	}
}
