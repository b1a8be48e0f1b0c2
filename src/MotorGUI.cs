/*
 * Shows the speed of the MotorControl on this object in km/h while the shared static showspeed
 * equals 1. Start caches the texture name of the "accel" object's GUITexture, and OnGUI uses it to
 * choose where the speed number goes.
 */
using UnityEngine;

public class MotorGUI : MonoBehaviour {
		public Texture2D arrow;
		public Texture2D tachoMeter;
		public GUISkin GUISkin;
		private int gearst;
		private GUITexture accelGui;
		private string accelGuiName;
		private float thisAngle = -150f;
		public static int showspeed = 1;
		private void Start() {
			showspeed = 1;
			accelGui = GameObject.Find ("accel").guiTexture;
			accelGuiName = accelGui.texture.name;
			Debug.Log(accelGuiName);
		}
    private void OnGUI()
		{
			if (showspeed == 1) {
				GUI.skin = GUISkin;
				MotorControl motor = transform.GetComponent<MotorControl>();
				GUI.Label(new Rect(Screen.width-Screen.width/3.7f,
                           Screen.height-Screen.height/10f , 100,30), " KM/H");
				// With "pedal_throttle" the number sits to the right of the label on the same row;
				// any other name puts it about one eighth of the screen height higher, above the
				// label.
				if(accelGuiName=="pedal_throttle")
				{
				GUI.Label (new Rect (Screen.width - Screen.width / 5.1f, 
		                     Screen.height - Screen.height / 10f, 
		                     Screen.width * 0.1f, Screen.height * 0.1f)
				,	((int)motor.speed) + (""));
				} else {
					GUI.Label (new Rect (Screen.width - Screen.width / 3.8f, 
						Screen.height - Screen.height / 4.5f, 
						Screen.width * 0.1f, Screen.height * 0.1f)
					,	((int)motor.speed) + (""));
				}
			}
    }
}
