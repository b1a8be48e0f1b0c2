// Stand-in for the rate-me dialog plug-in: the dialog is printed and its buttons are kept until the
// player taps one (Tap, host side); "Rate" and the remind button raise RateMeListener's events.
using System;
using UnityEngine;

public static class RateMe
{
	/// <summary>The shown dialog's buttons: rate, remind, cancel; null when no dialog is shown.</summary>
	static string[] shown;

	public static void askToRate(string appId, string title, string message, string rateButton, string remindButton, string cancelButton)
	{
		shown = new[] { rateButton, remindButton, cancelButton };
		Host.Print("RateMe dialog " + appId + ": " + title + " " + message + " [" + rateButton + "] [" + remindButton + "] [" + cancelButton + "]");
	}

	public static void setRemindMeDelay(TimeSpan delay) { Host.Print("RateMe remind-me delay " + delay); }

	/// <summary>The player taps a button of the shown dialog, which closes it (host side, not the plug-in's API).</summary>
	public static void Tap(string button)
	{
		int index = shown == null ? -1 : Array.IndexOf(shown, button);
		if (index < 0)
		{
			Host.Print(shown == null ? "RateMe: no dialog is shown" : "RateMe: the dialog has no button " + button);
			return;
		}
		shown = null;
		Host.Print("RateMe " + button + " tapped");
		RateMeListener.Clicked(index);
	}
}

public static class RateMeListener
{
	public static event Action OnRateClickedEvent;
	public static event Action OnRemindMeClickedEvent;

	/// <summary>Raises the event of the rate (0) or remind (1) button; cancel (2) raises none.</summary>
	internal static void Clicked(int button)
	{
		Action handler = button == 0 ? OnRateClickedEvent : button == 1 ? OnRemindMeClickedEvent : null;
		if (handler != null) handler();
	}
}
