// Stand-in for the Pushwoosh Android plug-in: its Java object prints what it is asked.
using UnityEngine;

public static class PushNotificationsAndroid
{
	public static readonly AndroidJavaObject pushwoosh = new AndroidJavaObject("pushwoosh");
}
