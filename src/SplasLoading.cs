using UnityEngine;

public class SplasLoading : MonoBehaviour {

    public GUITexture SplasScreen;
    public GUITexture Title;
	// Use this for initialization
	void Start () {
	// Stretches the splash to cover the whole screen in pixels.
	SplasScreen.pixelInset = new Rect(0,0,Screen.width,Screen.height);
    Title = GUIUtils.FindAndFit("Title");
	}
	
	// Update is called once per frame
	void Update () {
	    // Destroys itself once Menu is the loaded scene.
	    if(Application.loadedLevelName=="Menu")
        {
            Destroy(gameObject);
        }
	}
}
