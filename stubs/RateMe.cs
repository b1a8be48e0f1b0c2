// Stand-in for the rate-me dialog plug-in: the dialog is printed; on a device its buttons would
// raise RateMeListener's events.
using System;
using UnityEngine;

public static class RateMe
{
	public static void askToRate(string appId, string title, string message, string rateButton, string remindButton, string cancelButton)
	{
		Host.Print("RateMe dialog " + appId + ": " + title + " " + message + " [" + rateButton + "] [" + remindButton + "] [" + cancelButton + "]");
	}

	public static void setRemindMeDelay(TimeSpan delay) { Host.Print("RateMe remind-me delay " + delay); }
}

public static class RateMeListener
{
	public static event Action OnRateClickedEvent;
	public static event Action OnRemindMeClickedEvent;
}
