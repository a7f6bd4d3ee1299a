// Stand-in for the Burstly and Chartboost ad plug-ins: services, not rebuilt; each call is logged with Debug.Log, no ad is ever cached, so none is shown.
using UnityEngine;

public static class BurstlyAds
{
	public static void createInterstitialPlacement(string placement, string publisherId, string zoneId) { Debug.Log("Burstly: createInterstitialPlacement " + placement); }
	public static void cacheAd(string placement) { Debug.Log("Burstly: cacheAd " + placement); }
	public static bool isAdCached(string placement) { return false; }
	public static void showAd(string placement) { Debug.Log("Burstly: showAd " + placement); }
}

public static class ChartBoostAndroid
{
	public static void init(string appId, string appSignature) { Debug.Log("Chartboost: init"); }
	public static void cacheInterstitial(string location) { Debug.Log("Chartboost: cacheInterstitial " + location); }
	public static bool hasCachedInterstitial(string location) { return false; }
	public static void showInterstitial(string location) { Debug.Log("Chartboost: showInterstitial " + location); }
}

public static class ChartBoostAndroidEventListener
{
	// stays false: no ad is shown, unless a test sets it
	public static bool bChartBoostShowing = false;
}
