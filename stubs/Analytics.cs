// Stand-in for the Google Analytics behaviour: Instance is the live component, and hits sent
// through gua are printed.
using UnityEngine;

public class Analytics : MonoBehaviour
{
	public static Analytics Instance;
	public static readonly Tracker gua = new Tracker();

	void Awake() { Instance = this; }

	public class Tracker
	{
		public void sendEventHit(string category, string action, string label, int value) { Host.Print("Analytics event " + category + " / " + action); }
	}
}
