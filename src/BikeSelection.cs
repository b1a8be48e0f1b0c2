/*
 * Runs the bike selection screen. Start marks bikes saved as unlocked in PlayerPrefs as owned,
 * fits and places the GUI textures, and shows the current bike through the CheckBike coroutine.
 * Update reads taps: left and right step bikeno between 1 and 5 and restart CheckBike; play loads
 * a level chosen by levelselected if the bike is owned; home and store go back to the "new menu"
 * scene with mynewmeu.numbers set. CheckBike shows one bike model, slides in its title and detail
 * textures and switches between the lock/buy and play buttons.
 */
using System.Collections;
using UnityEngine;
using System.Collections.Generic;
public class BikeSelection : MonoBehaviour
{
	/// <summary>
	/// When this is 1, CheckSound turns the AudioSource off; it is read only once, in Start.
	/// </summary>
	public static int soundoff = 0;
	GUITexture avlb;
	GUITexture locking;
	GUITexture buy;
	GUITexture storebtn;
	GUITexture home;
	public int bikeno = 1;
	public GameObject bike1;
	public GameObject bike2;
	public GameObject bike3;
	public GameObject bike4;
	public GameObject bike5;
	GUITexture free;
	GUITexture freed;
	GUITexture second;
	GUITexture secondd;
	GUITexture third;
	GUITexture thirdd;
	GUITexture four;
	GUITexture fourd;
	GUITexture five;
	GUITexture fived;
    public GameObject bikeeffect;
    public GameObject t1;
	public GameObject fff;
	public GameObject tt;
	public GameObject dummybike;
	
	public GameObject[] bikes;
		
	 public string level;
	 
	 public float speed;
	 /// <summary>
	 /// Checklevel maps the values 1 to 10 to scene names.
	 /// </summary>
	 public static int levelselected = 1;
	 /// <summary>
	 /// Indexed by bike number minus one, like bikebuyed, so bike 3 costs 8000.
	 /// </summary>
	 public static int[] bikeprices = new int[]{0,5000,8000,12000,15000};
	 /// <summary>
	 /// 1 means owned. The array is static, so it lasts across scene loads, and Start only ever
	 /// sets entries to 1, never back to 0.
	 /// </summary>
	 public static int[] bikebuyed = new int[]{1,0,0,0,0};
	public GameObject floor;
	
	 public GUITexture left;
	 public GUITexture right;
	 public GUITexture play;
	 /// <summary>
	 /// True during the one second that CheckBike waits; while it is set, left and right taps are
	 /// ignored, so bikeno cannot skip ahead of the transition.
	 /// </summary>
	 public bool buttontouched;
	 public GUIText AvailableMoney;
	

	void Start()
	{
		// Index 0 is skipped because bike 1 starts owned; index n reads the key
		// "Bike"+(n+1)+"unlocked", so n = 1 reads "Bike2unlocked".
		for(int n = 1; n < bikebuyed.Length; n++)
			if(PlayerPrefs.GetInt("Bike" + (n + 1) + "unlocked") >= 1) bikebuyed[n] = 1;

		avlb = GUIUtils.FindAndFit("AVLB");
		free = GUIUtils.FindAndFit("FREE");
        freed = GUIUtils.FindAndFit("FREE DETAILS");
        second = GUIUtils.FindAndFit("second");
        secondd = GUIUtils.FindAndFit("secondd");
        third = GUIUtils.FindAndFit("third");
        thirdd = GUIUtils.FindAndFit("thirdd");
        four = GUIUtils.FindAndFit("four");
        fourd = GUIUtils.FindAndFit("fourd");
        five = GUIUtils.FindAndFit("five");
        fived = GUIUtils.FindAndFit("fived");
		
		left = GUIUtils.FindAndFit("left");
		right = GUIUtils.FindAndFit("right");
		play = GUIUtils.FindAndFit("play");
		
		locking = GUIUtils.FindAndFit("lock");
		buy = GUIUtils.FindAndFit("buy");
		
		locking.enabled = false;
		buy.enabled = false;
		
		// Font size scales with screen width and is truncated to an int, e.g. 1280 pixels wide
		// gives (int)25.6 = 25.
		AvailableMoney.guiText.fontSize = (int)(Screen.width *0.02f);
		
		storebtn = GUIUtils.FindAndFit("storebtn");
		  
        
        home = GUIUtils.FindAndFit("HOME");
		
		CheckBikeImagePos();
		StartCoroutine("CheckBike");
		
		// Home and store start at the top edge of the viewport and ease down to y 0.8, with the
		// store button 0.2 s behind.
		home.transform.position = new Vector3 (0.82f,1f,0f);
        storebtn.transform.position = new Vector3(0.90f, 1f, 0f);
        iTween.MoveTo(home.gameObject, iTween.Hash("y", 0.8f, "easeType", iTween.EaseType.easeOutQuint));
        iTween.MoveTo(storebtn.gameObject, iTween.Hash("y", 0.8f, "delay", 0.2f, "easeType", iTween.EaseType.easeOutQuint));
        
         CheckSound();
	}
	
	/// <summary>
	/// Puts every title texture off-screen left (x -1) and every detail texture below the screen (y
	/// -1), so CheckBike always tweens the current pair in from a known start.
	/// </summary>
	void CheckBikeImagePos()
	{
	    
		free.gameObject.transform.position = new Vector3(-1.0f, 0.75f, 0);
		freed.gameObject.transform.position = new Vector3(0.07f, -1.0f, 0);
		
		second.gameObject.transform.position = new Vector3(-1f, 0.75f, 0);
		secondd.gameObject.transform.position = new Vector3(0.07f, -1, 0);
		
		third.gameObject.transform.position = new Vector3(-1.0f, 0.75f, 0);
		thirdd.gameObject.transform.position = new Vector3(0.07f, -1, 0);
		
		four.gameObject.transform.position = new Vector3(-1f, 0.75f, 0);
		fourd.gameObject.transform.position = new Vector3(0.07f, -1, 0);
		
		five.gameObject.transform.position = new Vector3(-1f, 0.75f, 0);
		fived.gameObject.transform.position = new Vector3(0.07f, -1, 0);
	}
	
	void Update()
	{
		// tt's z swings between 0 and 0.2, taking about 6.7 s each way at 0.03 units per second.
		tt.transform.position = new Vector3(tt.transform.position.x,tt.transform.position.y,Mathf.PingPong (0.03f * Time.time,0.2f));
		if(Input.GetKeyDown(KeyCode.Escape))
	            {
		           mynewmeu.numbers = 3;
                   Application.LoadLevel("new menu");
	            }
		if(Input.GetMouseButtonDown(0))
		{
			// The play tap is only tested when the tap also lies inside buy's rect, and it loads a
			// level only if bikebuyed holds 1 for the shown bike.
			if(buy.GetScreenRect().Contains(Input.mousePosition))
			{
				if(play.GetScreenRect().Contains(Input.mousePosition))
				{
					gameObject.SendMessage("ButtonClick");
					if(bikebuyed[bikeno - 1] == 1){
					
						Bikeinlevel.newb = bikeno;
											Checklevel();
					}
				}
			}
			if(left.GetScreenRect().Contains(Input.mousePosition) && !(buttontouched))
			{
				
				gameObject.SendMessage("ButtonClick");
				// These bounds keep bikeno in the range 1 to bikebuyed.Length, which CheckBike's
				// branches and the bikeno - 1 indexing rely on.
				if(bikeno > 1)
			        {
			        	bikeno --;
                        StartCoroutine("CheckBike");
			        }
			}
			if(right.GetScreenRect().Contains(Input.mousePosition) && !(buttontouched))
			{
				
				gameObject.SendMessage("ButtonClick");
				if(bikeno < bikebuyed.Length)
			        {
			        	bikeno ++;
                        StartCoroutine("CheckBike");
			        }
			}
			if(home.GetScreenRect().Contains(Input.mousePosition))
			{
				gameObject.SendMessage("ButtonClick");
				mynewmeu.numbers = 4;
                Application.LoadLevel("new menu");
			}
			
			if(storebtn.GetScreenRect().Contains(Input.mousePosition))
			{
				gameObject.SendMessage("ButtonClick");
				mynewmeu.numbers = 2;
                Application.LoadLevel("new menu");
			}
		}
		// Turns the floor by speed degrees about Y on each frame.
		floor.gameObject.transform.Rotate(0.0f,speed,0.0f);
	}
	
    static public void oncompleted(GameObject aa)
    {
      print("tween overr ");
    }
	IEnumerator CheckBike()
	{
	    
	    // SendMessage with default options logs an error if no component on this object has a
	    // BikeTransition method.
	    gameObject.SendMessage("BikeTransition");
		// Bike 1 hides the left arrow and bike 5 hides the right one; every branch hides all bikes
		// and resets the textures first, so the earlier bike's model and text never stay on
		// screen.
		if(bikeno == 1)
		{
			right.gameObject.active = true;
			left.gameObject.active = false;
			// All five bikes are hidden first so only the current one stays active.
			HideBikes();
			CheckBikeImagePos();
			iTween.MoveTo(free.gameObject,iTween.Hash("x",0.07,"easeType",iTween.EaseType.easeOutQuint));
			iTween.MoveTo(freed.gameObject,iTween.Hash("y",0.33,"easeType",iTween.EaseType.easeOutQuint));
			bike1.gameObject.active = true;
			bike1.transform.rotation = dummybike.transform.rotation;
		}
		if(bikeno == 2)
		{
			right.gameObject.active = true;
			left.gameObject.active = true;
			HideBikes();
			CheckBikeImagePos();
			bike2.gameObject.active = true;
			bike2.transform.rotation = dummybike.transform.rotation;
			iTween.MoveTo(second.gameObject,iTween.Hash("x",0.07,"easeType",iTween.EaseType.easeOutQuint));
			iTween.MoveTo(secondd.gameObject,iTween.Hash("y",0.33,"delay",0.2f,"easeType",iTween.EaseType.easeOutQuint));
		}
		if(bikeno == 3)
		{
			right.gameObject.active = true;
			left.gameObject.active = true;
			HideBikes();
			CheckBikeImagePos();
			bike3.gameObject.active = true;
			bike3.transform.rotation = dummybike.transform.rotation;
			iTween.MoveTo(third.gameObject,iTween.Hash("x",0.07,"easeType",iTween.EaseType.easeOutQuint));
			iTween.MoveTo(thirdd.gameObject,iTween.Hash("y",0.33,"easeType",iTween.EaseType.easeOutQuint));
		}
		if(bikeno == 4)
		{
			right.gameObject.active = true;
			left.gameObject.active = true;
			HideBikes();
			CheckBikeImagePos();
			bike4.gameObject.active = true;
			bike4.transform.rotation = dummybike.transform.rotation;
			iTween.MoveTo(four.gameObject,iTween.Hash("x",0.07,"easeType",iTween.EaseType.easeOutQuint));
			iTween.MoveTo(fourd.gameObject,iTween.Hash("y",0.33,"easeType",iTween.EaseType.easeOutQuint));
		}
		if(bikeno == 5)
		{
			right.gameObject.active = false;
			left.gameObject.active = true;
			HideBikes();
			CheckBikeImagePos();
			iTween.MoveTo(five.gameObject,iTween.Hash("x",0.07,"easeType",iTween.EaseType.easeOutQuint));
			bike5.gameObject.active = true;
			bike5.transform.rotation = dummybike.transform.rotation;
			iTween.MoveTo(fived.gameObject,iTween.Hash("y",0.33,"easeType",iTween.EaseType.easeOutQuint));
		}
		
		// Unowned bikes show the lock and buy textures and hide play; owned ones do the opposite.
		if(bikebuyed[bikeno - 1] == 0)
		{
			locking.enabled = true;
			buy.enabled = true;
			play.enabled = false;
		}
		else
		{
			locking.enabled = false;
			buy.enabled = false;
			play.enabled = true;
		}
		buttontouched = true;
		// fff dips 2 units in 0.3 s and then returns over 0.5 s. Both target y values are read in
		// this frame, before the first tween has moved it, so fff ends where it started, 0.8 s in,
		// which is inside the 1 s lock.
		iTween.MoveTo(fff,iTween.Hash("y",fff.transform.position.y - 2.0f,"time",0.3f,"easeType",iTween.EaseType.linear));
		iTween.MoveTo(fff,iTween.Hash("y",fff.transform.position.y,"delay",0.3f,"time",0.5f,"easeType",iTween.EaseType.linear));
		yield return new WaitForSeconds(1);
		buttontouched = false;
        // The effect spawns only after the wait, at t1's position and rotation.
        Instantiate(bikeeffect, t1.transform.position, t1.transform.rotation);
	}
	
	void Checklevel()
	{
		
		// Any value outside 1 to 10 leaves level as it was, and LoadLevel then uses that earlier
		// value.
		if(levelselected == 1)
		{
			level =  "level2";
		}
		if(levelselected == 2)
		{
			level =  "level 3";
		}
		if(levelselected == 3)
		{
			level = "stadium";
		}
		if(levelselected == 4)
		{
			level = "city level";
		}
		if(levelselected == 5)
		{
			level = "snow level";
		}
		if(levelselected == 6)
		{
			level = "mountain level";
		}
		if(levelselected == 7)
		{
			level = "stadium 2nd";
		}
		if(levelselected == 8)
		{
			level = "desert 2nd";
		}	
		if(levelselected == 9)
		{
			level = "snow lecel 2";
		}
		if(levelselected == 10)
		{
			level = "mountain level 1";
		}	
		Application.LoadLevel(level);	
	}	
	
	void HideBikes()
	{
		bike1.gameObject.active = false;
		bike2.gameObject.active = false;
		bike3.gameObject.active = false;
		bike4.gameObject.active = false;
		bike5.gameObject.active = false;
	}
	
	void CheckSound()
	{
	    // Any value other than 1 keeps audio on.
	    if(soundoff == 1)
	    {
	       audio.enabled = false;
	    }
	    else
	    {
	       audio.enabled = true;
	    }
	}
    
    
}
