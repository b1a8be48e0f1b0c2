/*
 * Runs a pause overlay: Start finds the overlay and its background and buttons by scene name, then
 * scales each to the current screen. Each left mouse press seen in Update is tested against the
 * screen rect of each button in turn. Home and Retry reset time scale and load a level, the
 * more-games button calls gameConfigs.moreGames, and close hides the overlay and restores time and
 * volume.
 */
using UnityEngine;

public class hidePause : MonoBehaviour {
	
	
	private GameObject pausepage;
	public GUITexture pausebg;
	public GUITexture Home;
	public GUITexture mGames;
	public GUITexture Retry;
	public GUITexture close;
		
	private float GUIPageWidth = 1280; //change it according to project initial resolution
	private float GUIPageHeight = 800;
		
	public hidePause()
	{
		
		
	}
	
	
	// Use this for initialization
	void Start () {
		pausepage = GameObject.Find("pausepage").gameObject;
		Home = GameObject.Find("Home").guiTexture;
		pausebg = GameObject.Find("pausebg").guiTexture;
		mGames = GameObject.Find("mGames").guiTexture;
		Retry = GameObject.Find("Retry").guiTexture;
		close = GameObject.Find("close").guiTexture;
		GuiTextureSizer(pausebg, 845,482);
	GuiTextureSizer(Home, 101,97);
      GuiTextureSizer(mGames, 50,45);
      GuiTextureSizer(Retry, 50,45);
      GuiTextureSizer(close, 50,45);
		
	}
		void Update() {
      if ( Input.GetMouseButtonDown(0) ){
        MovementControl(Input.mousePosition);
      }
    }

    void MovementControl (Vector2 position){
    
		// A button reference that is null is skipped rather than hit-tested.
		if(Home){
      if( Home.GetScreenRect().Contains(position) ){
        // Time.timeScale persists across level loads, so it is reset before loading the menu.
        Time.timeScale = 1;
		print("HOME Pressed");
		
		Application.LoadLevel("menu");
      }   
		}
		if(Retry){
      if( Retry.GetScreenRect().Contains(position) ){
		  print("RETRY Pressed");
		  Time.timeScale = 1;
		    Application.LoadLevel(Application.loadedLevel);
		  

      }   }
	   if(mGames){
      if( mGames.GetScreenRect().Contains(position) ){
        print("MOREGAMES Pressed");
		gameConfigs.moreGames();
      }   
		}
		
		
		
	 if(close){
        if( close.GetScreenRect().Contains(position) ){
		    
			pausepage.transform.gameObject.SetActive(false);
		    print("close Pressed");
			Time.timeScale = 1;
			AudioListener.volume =1;
			VolumeHandler.soundvol =1;
		    pausepage.transform.gameObject.SetActive(false);
			
      }   
		}
		
		

    }
	
	/// <summary>
	/// Scales design pixels to the screen, e.g. width 50 on a 1920-wide screen gives 1920*50/1280 =
	/// 75 pixels.
	/// </summary>
	void GuiTextureSizer(GUITexture GUITextureName, float GUITextureWidth, float GUITextureHeight) {
		//sets the GUITexture, by target name, for resizing by calculating pixelInset variable of GUITexture. This allow us to preserve design aspect ratio
		GUITextureName.pixelInset = new Rect(0, 0, (Screen.width * (GUITextureWidth / GUIPageWidth)), (Screen.height * (GUITextureHeight / GUIPageHeight))); 
	}
}
