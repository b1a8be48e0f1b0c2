// Stand-in for the AdMob Android plug-in: no ad network. A requested interstitial is reported as
// received on the next frame (as failed while a test sets failing); a displayed one is printed and
// dismissed on the next frame.
using System;
using UnityEngine;

public static class AdMobAndroid
{
	/// <summary>Set only by tests: requests fail to load.</summary>
	public static bool failing;

	public static void init(string publisherId) { Host.Print("AdMob init " + publisherId); }

	public static void requestInterstital(string adUnitId)
	{
		Host.Print("AdMob requestInterstital " + adUnitId);
		Host.Later(failing ? AdMobAndroidManager.Failed : (Action)AdMobAndroidManager.Received);
	}

	public static void displayInterstital()
	{
		Host.Print("AdMob displayInterstital");
		Host.Later(AdMobAndroidManager.Dismissed);
	}
}

public static class AdMobAndroidManager
{
	public static event Action<string> failedToReceiveAdEvent;
	public static event Action interstitialDismissingScreenEvent;
	public static event Action interstitialReceivedAdEvent;

	internal static void Received() { if (interstitialReceivedAdEvent != null) interstitialReceivedAdEvent(); }
	internal static void Failed() { if (failedToReceiveAdEvent != null) failedToReceiveAdEvent("no fill"); }
	internal static void Dismissed() { if (interstitialDismissingScreenEvent != null) interstitialDismissingScreenEvent(); }
}
