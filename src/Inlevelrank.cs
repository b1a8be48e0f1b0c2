/*
 * Shows the end-of-race result screen and handles its buttons. Each Rank coroutine sets the static
 * bonus and waits two seconds. It then activates lc or lf and calls LevelCompleted for ranks 1 to
 * 3 or LevelFailed for ranks 4 to 6, which look up and fit the screen's GUI elements, fill in
 * score, time and bonus, and set lcomp or lfailed. Afterwards the coroutine enables and animates
 * the rank badge and sends AddTotalScore to the ScoreHandler object. Update polls left clicks each
 * frame and acts on a button only once its field is assigned and the matching flag is set. Start
 * must run first, because scene and scorehandler come from it.
 */
using UnityEngine; 
using System.Collections;

public class Inlevelrank : MonoBehaviour {
	
	public GameObject scene;
	
	public AudioClip audiocomp;
	public AudioClip button;
	public string nextlevel;	
	public int nextno;
	
	private GameObject scorehandler;
	
	public GameObject lc;
	public GameObject lf;
	
	public bool lfailed;
	public bool lcomp;
	
	/// <summary>
	/// The Rank coroutines set this before their two-second wait (2000, 1500 and 1000 for ranks 1
	/// to 3, otherwise 0), and LevelCompleted shows it in the bonus label.
	/// </summary>
	public static int bonus = 0;
	private GUITexture trackfailed;	
	private GUITexture four;
	private GUITexture five;
	private GUITexture fmore;
	private GUITexture fretry;
	
	private GUITexture upbar;
	private GUITexture downbar;
	private GUITexture trackcomplete;
		
	private GUITexture completebg;
	private GUITexture yellowbar;	
	private GUITexture scorebg;	
	private GUITexture one;
	private GUITexture two;
	private GUITexture three;
	private GUITexture more;
	private GUITexture retry;
	private GUITexture next;
	private GUITexture fb;
	private GUITexture leader;
	private GUITexture achv;
	
	private GUIText lcscore;
	private GUIText lctime;
	private GUIText lcbonus;
	private GUIText fscore;
	private GUIText ftime;
	
	private GUITexture homeGui;
	
	void Start()
	{	
		scene = GameObject.Find("Scene");		
		scorehandler = GameObject.Find("ScoreHandler");		
	}
				
	/// <summary>
	/// Starts Rank5 by name, so the failure screen with the fifth badge appears two seconds later.
	/// </summary>
	void MakeLevelFail()
	{		
		StartCoroutine("Rank5"); 		
	}
	
	void Update ()
	{
		//switch to home scene by clicking home button		
		if(Input.GetMouseButtonDown(0))		
		{
			// homeGui is assigned only by LevelCompleted or LevelFailed, so before a result screen
			// shows, a click here is ignored.
			if(homeGui)
			{
				if(homeGui.GetScreenRect().Contains(Input.mousePosition) && homeGui.enabled == true)			
				{				
					Application.LoadLevel("menu");
				}
			}
			// LevelFailed sets lfailed in the same call that finds fretry.
			if(lfailed == true)
			{
				if(fretry.GetScreenRect().Contains(Input.mousePosition))				
				{
					audio.clip = button;	
					audio.Play();
					// Reloading the loaded level by index restarts the same race.
					Application.LoadLevel(Application.loadedLevel);				
				}
						
				if(fmore)
				{
					if(fmore.GetScreenRect().Contains(Input.mousePosition) && lfailed == true)					
					{
						audio.clip = button;	
						audio.Play();
						print("fmore");
						gameConfigs.moreGames();							
					}
				}
			}
			
			if(lcomp == true)
			{
				if(retry.GetScreenRect().Contains(Input.mousePosition))
				{
					audio.clip = button;	
					audio.Play();
					Application.LoadLevel(Application.loadedLevel);								
				}
			}
			//Facebook Button
			if(fb)
			{
				if(fb.GetScreenRect().Contains(Input.mousePosition) && lcomp == true)
				{
					audio.clip = button;	
					audio.Play();
					print("Face Book");					
					gameConfigs.postOnFacebook();
				}
			}

			if(next)	
			{
				if(next.GetScreenRect().Contains(Input.mousePosition) && lcomp == true)
				{
					audio.clip = button;
					audio.Play();
					// Next does not load the level directly: it records nextno as the selected
					// level and goes to the Upgrade scene.
					BikeSelection.levelselected=nextno;
					Application.LoadLevel("Upgrade");
					print("next level");
				}		
			}
			
			if(more)
			{
				if(more.GetScreenRect().Contains(Input.mousePosition) && lcomp == true)
				{
					audio.clip = button;	
					audio.Play();
					print("lcmore games");
					gameConfigs.moreGames();
				}	
			}
			
			//Leaderboard Button			
			if(leader)
			{				
				if(leader.GetScreenRect().Contains(Input.mousePosition) && lcomp == true)
				{
					print("At Leadboard");
					// When the player is not signed in, the click only starts authentication, and
					// a second click is needed to open the leaderboard.
					if(!PlayGameServices.isSignedIn())
					{
						PlayGameServices.authenticate();
					}
					else
					{
						PlayGameServices.showLeaderboard(GSConfig.LB_1,GPGLeaderboardTimeScope.GPGLeaderboardTimeScopeAllTime);
					}											
				}
			}		
			//Achievements Button			
			if(achv)
			{				
				if(achv.GetScreenRect().Contains(Input.mousePosition) && lcomp == true)
				{
					print("At Ach");
					if(!PlayGameServices.isSignedIn())
					{
						PlayGameServices.authenticate();
					}
					else
					{
						PlayGameServices.showAchievements();
					}						
				}
			}
		}
	}
	
	void LevelComAd()
	{
		    print(" add in Level complete");
	    gameConfigs.mee.runActions(LoadXML.LEVELCOMPLETE_page, impmenu.LevelNum);
		
	}
	void acchivement()
	{
		GSConfig.checkAchievments();
	}
	/// <summary>
	/// Builds the completed screen. The leader and achv buttons are fitted only if those objects
	/// exist in the scene; when they are absent, the fields stay null and Update skips them.
	/// </summary>
	void LevelCompleted()
	{	
		if(GameObject.Find("leader"))
		{
			leader = GUIUtils.FindAndFit("leader");
			leader.guiTexture.enabled = true;
		}
		if(GameObject.Find("achv"))
		{	
			achv = GUIUtils.FindAndFit("achv");
			achv.guiTexture.enabled = true;
		}
		scene.gameObject.SendMessage("StopBgSound");
		
		audio.clip = audiocomp;
		audio.Play();		
		
		upbar = GUIUtils.FindAndFit("upbar");
		downbar = GUIUtils.FindAndFit("downbar");
		trackcomplete = GUIUtils.FindAndFit("trackcomplete");
		completebg = GUIUtils.FindAndFit("completebg");
		yellowbar = GUIUtils.FindAndFit("yellowbar");
		scorebg = GUIUtils.FindAndFit("scorebg");
		one = GUIUtils.FindAndFit("one");
		two = GUIUtils.FindAndFit("two");
		three = GUIUtils.FindAndFit("three");
		more = GUIUtils.FindAndFit("more");
		retry = GUIUtils.FindAndFit("retry");
		next = GUIUtils.FindAndFit("next");
		fb = GUIUtils.FindAndFit("fb");
		//HomeScene
		homeGui = GUIUtils.FindAndFit("HOME");
		homeGui.transform.position = new Vector3(0.4f, 0.056f, 2f);
		lcscore = GameObject.Find("lmoney").guiText;
		lctime = GameObject.Find("time").guiText;
		lcbonus = GameObject.Find("bonus").guiText;	
				
		   if(lcscore)
		{
		// Integer division ties font size to screen width: a width of 1280 gives 40 and 1920 gives
		// 60.
		lcscore.fontSize =  Screen.width/32;		
		}
		lctime.fontSize = Screen.width/32;		
		lcbonus.fontSize = Screen.width/32;
				
		lcbonus.text = bonus.ToString();			
		lcscore.text = ScoreHandler.score.ToString(); 
		lctime.text = RaceUIMobileSample.time.ToString(); 
		
		lcomp = true;
		
		// Advances progress to nextno and stores it under "currentLevel" in PlayerPrefs. Because
		// impmenu.LevelNum now holds nextno, LevelComAd, which runs 0.55 seconds later, passes the
		// next level rather than the one just finished.
		impmenu.levelstoopen = nextno;
		BikeSelection.levelselected = nextno;
		PlayerPrefs.SetInt("currentLevel",nextno);
		impmenu.LevelNum = nextno;
		
		//GPGS
		int score = int.Parse(lcscore.text);
		PlayGameServices.submitScore(GSConfig.LB_1,score);
		// Invoke calls methods by name after a delay, so renaming LevelComAd or acchivement stops
		// these calls without a compile error.
		Invoke("LevelComAd",0.55f);
		
		Invoke("acchivement",1.0f);
		if(GameObject.Find("HealthTexture(Clone)"))
		{			
			GameObject.Find("HealthTexture(Clone)").guiTexture.enabled = false;
		}
	}
	
		void LevelFailAd()
	{
		print(" add in Level Fail");
		gameConfigs.mee.runActions(LoadXML.LEVELFAIL_page, impmenu.LevelNum);
	}
	
	void LevelFailed()
	{
		
		// The failure ad runs 0.2 seconds later, while the completion ad waits 0.55 seconds.
		Invoke("LevelFailAd",0.2f);
		scene.gameObject.SendMessage("StopBgSound");
		
		audio.clip = audiocomp;
		audio.Play();
		lfailed = true;
		upbar = GUIUtils.FindAndFit("upbar");
		downbar = GUIUtils.FindAndFit("downbar");
		scorebg = GUIUtils.FindAndFit("scorebg");
		completebg = GUIUtils.FindAndFit("completebg");
		yellowbar = GUIUtils.FindAndFit("yellowbar");
		trackfailed = GUIUtils.FindAndFit("trackfailed");
		four = GUIUtils.FindAndFit("four");
		five = GUIUtils.FindAndFit("five");
		fmore = GUIUtils.FindAndFit("fmore");
		fretry = GUIUtils.FindAndFit("fretry");
		fscore = GameObject.Find("fmoney").guiText;
		ftime = GameObject.Find("ftime").guiText;
		//HomeScene
		homeGui = GUIUtils.FindAndFit("HOME");
		homeGui.transform.position = new Vector3(0.4f, 0.056f, 2f);
				
		// Two percent of screen width, truncated: a width of 1280 gives 25 (from 25.6).
		fscore.fontSize =  (int)(Screen.width * 0.02f);
		ftime.fontSize = (int)(Screen.width * 0.02f);
		ftime.text = RaceUIMobileSample.time.ToString();
		fscore.text = ScoreHandler.score.ToString(); 		
		if(GameObject.Find("HealthTexture(Clone)"))
		{
			GameObject.Find("HealthTexture(Clone)").guiTexture.enabled = false;
		}
	}
	
	/// <summary>
	/// one is assigned only inside LevelCompleted, so enabling and animating it must come after
	/// that call; each Rank coroutine keeps the same order for its badge.
	/// </summary>
	IEnumerator Rank1()
	{		
		bonus = 2000;			
		yield return new WaitForSeconds(2);		
		if(lc)
		{
			lc.gameObject.SetActive(true);		
		}
		LevelCompleted();
		one.guiTexture.enabled = true;
		one.animation.Play();
		scorehandler.gameObject.SendMessage("AddTotalScore");		
	}
	
	IEnumerator Rank2()
	{	
		bonus = 1500;	
		yield return new WaitForSeconds(2);	
		if(lc)
		{
			lc.gameObject.SetActive(true);		
		}
		LevelCompleted();
		two.guiTexture.enabled = true;
		two.animation.Play();
		scorehandler.gameObject.SendMessage("AddTotalScore");		
	}
	
	IEnumerator Rank3()
	{	
		bonus = 1000;
		yield return new WaitForSeconds(2);
		
		if(lc)
		{
			lc.gameObject.SetActive(true);		
		}
		LevelCompleted();
		three.guiTexture.enabled = true;
		three.animation.Play();
		scorehandler.gameObject.SendMessage("AddTotalScore");		
	}
	
	IEnumerator Rank4()
	{	
		bonus = 0;
		yield return new WaitForSeconds(2);				
		lf.gameObject.SetActive(true);		
		LevelFailed();
		four.guiTexture.enabled = true;
		four.animation.Play();	
		scorehandler.gameObject.SendMessage("AddTotalScore");		
	}
	
	IEnumerator Rank5()
	{		
		bonus = 0;		
		yield return new WaitForSeconds(2);		
		if(lf)
		{		
			lf.gameObject.SetActive(true);			
		}
		LevelFailed();			
		five.guiTexture.enabled = true;
		five.animation.Play();
		scorehandler.gameObject.SendMessage("AddTotalScore");		
	}
	
	/// <summary>
	/// Rank6 shows the failure screen with no rank badge.
	/// </summary>
	IEnumerator Rank6()
	{		
		bonus = 0;		
		yield return new WaitForSeconds(2);		
		if(lf)
		{		
			lf.gameObject.SetActive(true);			
		}
		LevelFailed();			
		scorehandler.gameObject.SendMessage("AddTotalScore");		
	}
}
