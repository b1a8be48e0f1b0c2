/*
 * Scales a named GUITexture's pixel inset in proportion to screen width against a 1280-pixel
 * reference. The private helpers pass results to each other through static fields, so they must
 * run in the order FindAndFit calls them.
 */
using UnityEngine;

public class GUIUtils:MonoBehaviour
{

	private static float zval;
	private static float xval;
	private static float xdashval;
	private static float ydashval;
	
	public static float buttonwidth;
	public static float buttonheight;
	public static float pageres;
	public static float minscreen;
	
	private static void  xfun(float buttonwidth , float buttonheight )
	{
		xval = buttonwidth / buttonheight;
	}
	
	private static void  xdashfun(float buttonwidth , float pageres , float minscreen )
	{
		xdashval = (buttonwidth * minscreen) / pageres;
	}
	
	private static void  ydashfun(float minscreen , float xdashval )
	{
		ydashval = minscreen / xdashval;
	}
	
	private static void  zfun()
	{
		zval = xval * ydashval;
	}
	
	 /// <summary>
	 /// With inset width w and height h, ydashval becomes 1280/w and zval 1280/h, so minscreen
	 /// cancels out and the inset becomes w·Screen.width/1280 by h·Screen.width/1280. For example,
	 /// 200×100 on a 1920-wide screen becomes 300×150.
	 /// </summary>
	 public static GUITexture FindAndFit(string buttonName)
	{
	    float pageres = 1280f;
		float minscreen = 480.0f;
		Debug.Log(buttonName);
		GUITexture ff = GameObject.Find(buttonName).guiTexture;
        float buttonwidth = ff.gameObject.guiTexture.pixelInset.width;
		float buttonheight = ff.gameObject.guiTexture.pixelInset.height;
		
		xfun(buttonwidth,buttonheight);
		xdashfun(buttonwidth, pageres, minscreen);
		ydashfun(minscreen, xdashval);
		zfun();
		
		ff.pixelInset = new Rect(0,0,
					 Screen.width / ydashval,
					 Screen.width / zval);
					 
					 
					 return ff;
	}
}
