// Stand-in for the Flurry Android analytics plug-in: events are printed.
using UnityEngine;

public static class FlurryAndroid
{
	public static void logEvent(string eventName) { Host.Print("Flurry logEvent " + eventName); }
}
