// Stand-in for the Facebook Android plug-in: login is printed; a post is printed and its callback
// gets (null, the posted message) on the next frame.
using System;
using UnityEngine;

public static class FacebookAndroid
{
	public static void login() { Host.Print("Facebook login"); }

	public static void post(string message, Action<string, object> completionHandler)
	{
		Host.Print("Facebook post " + message);
		Host.Later(delegate { completionHandler(null, message); });
	}
}
