// Stand-in for the Chartboost Android plug-in: no ad network. A cached interstitial is reported on
// the next frame; a shown one is printed and reported finished on the next frame.
using System;
using UnityEngine;

public static class ChartboostAndroid
{
	public static void init(string appId, string appSignature, bool shouldRequestInterstitialsInFirstSession) { Host.Print("Chartboost init " + appId); }

	public static void cacheInterstitial(string location)
	{
		Host.Print("Chartboost cacheInterstitial " + location);
		Host.Later(delegate { ChartboostAndroidManager.Cached(location); });
	}

	public static void showInterstitial(string location)
	{
		Host.Print("Chartboost showInterstitial " + location);
		Host.Later(delegate { ChartboostAndroidManager.Finished(location); });
	}
}

public static class ChartboostAndroidManager
{
	public static event Action<string> didCacheInterstitialEvent;
	public static event Action<string> didFinishInterstitialEvent;

	internal static void Cached(string location) { if (didCacheInterstitialEvent != null) didCacheInterstitialEvent(location); }
	internal static void Finished(string location) { if (didFinishInterstitialEvent != null) didFinishInterstitialEvent(location); }
}
