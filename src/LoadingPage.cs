/*
 * Finds and fits the title and loading background textures on start; if gotoUp is set, loads the
 * Upgrade scene three seconds later.
 */
using UnityEngine;

public class LoadingPage : MonoBehaviour {

	GUITexture Title;
	GUITexture Loading_bg;
	public static string levelName=string.Empty;
	public bool gotoUp=false;
	void Start () {
	
		Title = GUIUtils.FindAndFit ("Title");
		Loading_bg = GUIUtils.FindAndFit ("Loading_bg");

		if(gotoUp){
			Invoke("GotoUP",3);
		}
	}
	void GotoUP()
	{

				Application.LoadLevel ("Upgrade");
		
	}
	void Update () {
	}
}
