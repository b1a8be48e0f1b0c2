/*
 * Picks the player's vehicle for the race when the scene wakes. Awake fetches the Race_Manager on
 * the same object, then Checkbike loads prefab "Vehicle" plus newb from Resources and sets it as
 * the human racer prefab. For newb 2, 4 and 6 it also gives the "accel" GUI texture the
 * "BikeAccel" image, resizes it and moves it to viewport point (0.7, 0.11).
 */
using UnityEngine;

public class Bikeinlevel : MonoBehaviour
{
	/// <summary>
	/// Static, so it must be set before this scene's Awake runs; a value other than 1 to 7 leaves
	/// the human racer prefab unchanged.
	/// </summary>
	public static int newb = 1;
	
	private RacingGameKit.Race_Manager racemanager;
	private GameObject player;
	
	private Texture BikeAccel;

	private float GUIPageWidth = 1280;
	private float GUIPageHeight = 800;
	
	void Awake ()
	{
		racemanager = gameObject.transform.GetComponent("Race_Manager") as RacingGameKit.Race_Manager;
		Checkbike ();
	}
	
	void Checkbike ()
	{
		if (newb == 1) {
			player = Resources.Load ("Vehicle1") as GameObject;
			racemanager.HumanRacerPrefab = player;
		}
		if (newb == 2) {
			player = Resources.Load ("Vehicle2") as GameObject;
			racemanager.HumanRacerPrefab = player;
			GameObject accel = GameObject.Find ("accel");
			accel.guiTexture.texture = GameObject.Find ("BikeAccel").guiTexture.texture;
			GuiTextureSizer (accel.guiTexture, 361.9f, 190.3f);
			accel.transform.position = new Vector3 (0.7f, 0.11f, 1f);
		}
		if (newb == 3) {
			player = Resources.Load ("Vehicle3") as GameObject;
			racemanager.HumanRacerPrefab = player;
		}
		if (newb == 4) {
			player = Resources.Load ("Vehicle4") as GameObject;
			racemanager.HumanRacerPrefab = player;
			GameObject accel = GameObject.Find ("accel");
			accel.guiTexture.texture = GameObject.Find ("BikeAccel").guiTexture.texture;
			print ("Fourth Selected");
			GuiTextureSizer (accel.guiTexture, 361.9f, 190.3f);
			accel.transform.position = new Vector3 (0.7f, 0.11f, 1f);
		}
		if (newb == 5) {
			player = Resources.Load ("Vehicle5") as GameObject;
			racemanager.HumanRacerPrefab = player;
		}
		if (newb == 6) {
			player = Resources.Load ("Vehicle6") as GameObject;
			racemanager.HumanRacerPrefab = player;
			GameObject accel = GameObject.Find ("accel");
			accel.guiTexture.texture = GameObject.Find ("BikeAccel").guiTexture.texture;
			GuiTextureSizer (accel.guiTexture, 361.9f, 190.3f);
			accel.transform.position = new Vector3 (0.7f, 0.11f, 1f);
		}
		if (newb == 7) {
			player = Resources.Load ("Vehicle7") as GameObject;
			racemanager.HumanRacerPrefab = player;
		}
	}
	
	//Sizes GUITextures relative to the screen
	void GuiTextureSizer (GUITexture GUITextureName, float GUITextureWidth, float GUITextureHeight)
	{				
		// Scales a size laid out for a 1280x800 screen to the current screen: 361.9x190.3 on a
		// 1920x1080 screen gives about 543x257 pixels, with the inset starting at the texture's
		// position.
		GUITextureName.pixelInset = new Rect (
			0,
			0,
			Screen.width * (GUITextureWidth / GUIPageWidth),
			Screen.height * (GUITextureHeight / GUIPageHeight));			
	}
}
