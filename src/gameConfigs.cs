/*
 * Keeps one persistent object across scenes that runs ads, rating prompts and a promo popup for
 * the game. On mobile, Start sets up AdMob and Chartboost interstitials and rating callbacks,
 * seeds default PlayerPrefs keys, and may download a popup image. runActions matches a page name
 * against LoadXML and passes that page's action list to loadActions, which shows ads, a rate
 * prompt or a promo prefab. Interstitials are limited by a minimum gap and a display count, and
 * each failure or dismissal queues a new request 40 seconds later. Static once-flags stop repeated
 * link opens until resetAll clears them on disable.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using Prime31;
public class gameConfigs : MonoBehaviour 
{
	public static bool isLoggedinOnFacebook = false;
	public static bool haspublishpermissions = false;
	/// <summary>
	/// Set in Awake so other scripts can reach the instance statically.
	/// </summary>
	public static gameConfigs mee;
	static AndroidJavaObject pushwoosh;
	public static bool rateClcikedOnce = false;
	public static bool promoteClickOnce = false;
	static bool mgClcikedOnce = false;
	static bool FbClcikedOnce = false;
	static bool buyProClcikedOnce = false;
	static bool gamePromoClcikedOnce = false;
	static bool gamePromoClcikedOnce2 = false;
	public static int adMobsCount = 0;
	/// <summary>
	/// The first time gate is Time.time &gt; -120 + AdmobTimer; with AdmobTimer 150, the first ad
	/// can show after 30 seconds.
	/// </summary>
	public static float adshowenAt = -120f;
	public static bool AdmobReady = false;
	public static string APP_ID="com.daldalor.racingmania3d";
	public static bool rated = false;
	public static bool backClicked=false;
	private GameObject menuImg;
	/// <summary>
	/// The object survives scene loads, so the ad handlers and menuImg stay alive, and the screen
	/// is kept from sleeping.
	/// </summary>
	void Awake () 
	{
		Screen.sleepTimeout = SleepTimeout.NeverSleep;
		DontDestroyOnLoad(gameObject);
		mee = this;
	}


	/// <summary>
	/// Ad and rating callbacks are subscribed only on mobile; the remind-me delay is one second.
	/// </summary>
	void Start () 
	{
		if(LoadXML.ForMobile)
		{
			AdMobAndroid.init("pub-0000000000000000");
			AdMobAndroid.requestInterstital(LoadXML.ADMOB_ID);
			
			
			AdMobAndroidManager.failedToReceiveAdEvent += failedToReceiveAdEvent;
			AdMobAndroidManager.interstitialDismissingScreenEvent += interstitialDismissingScreenEvent;
			AdMobAndroidManager.interstitialReceivedAdEvent += interstitialReceivedAdEvent;
			ChartboostAndroid.init(LoadXML.CHARTBOOST_ID, LoadXML.CHARTBOOST_ID2, true);
			ChartboostAndroid.cacheInterstitial("splash-screen");
			ChartboostAndroidManager.didCacheInterstitialEvent += didCacheInterstitialEvent;
			ChartboostAndroidManager.didFinishInterstitialEvent += didFinishInterstitialEvent;
			
			RateMeListener.OnRateClickedEvent += OnRateClicked;
			RateMeListener.OnRemindMeClickedEvent += OnRemindMeClicked;
			RateMe.setRemindMeDelay(new TimeSpan(0,0,0,1));
		}
		
		// Defaults are written only when a key is missing, so saved values survive restarts.
		if(!PlayerPrefs.HasKey("newgamename"))
		{
			PlayerPrefs.SetString("newgamename","somegame");
		}
		
		
		if(!PlayerPrefs.HasKey("oldgames"))
		{
			PlayerPrefs.SetString("oldgames","alloldgames");
		}
		
		// NoAds is stored as a string, and ad code compares it with "true", so any other value
		// still allows ads.
		if(!PlayerPrefs.HasKey(gameEnum.NoAds))
		{
			PlayerPrefs.SetString(gameEnum.NoAds,"false");
		}
		
		Debug.Log(LoadXML.popUpRequire);
		if(LoadXML.popUpRequire)
		{
			Debug.Log("Loaded Small Adss");
			StartCoroutine(LoadPopup());
		}
		else
		{
			Debug.Log("Small Ad is Off");
		}
	}

	
	
	void runloc()
	{
		PushNotificationsAndroid.pushwoosh.Call("scheduleLocalNotification", "testing code..",10);

	}

	void ResetAllPLayerPrefs()
	{	
	}

	void UnlockAllPlayerPrefs()
	{	
	}
	/// <summary>
	/// Clears the once-flags; called from OnDisable.
	/// </summary>
	public static void resetAll()
	{
		rateClcikedOnce = false;
		mgClcikedOnce = false;
		FbClcikedOnce = false;
		buyProClcikedOnce = false;
		gamePromoClcikedOnce = false;
		gamePromoClcikedOnce2 = false;
		promoteClickOnce = false;
	}

	public static void postOnFacebook()
	{
		Facebook_Temp.fbTemp.CallFBLogin ();
	}

	/// <summary>
	/// Logs the error when one is given; otherwise logs the result object.
	/// </summary>
	public static void completionHandler( string error, object result ) {
		if( error != null ) {
			Debug.LogError(error);
		}else
		{
			Prime31.Utils.logObject(result);
		}
	}

	/// <summary>
	/// Opens the more-games web view unless mgClcikedOnce is set.
	/// </summary>
	public static void moreGames()
	{
		if(!mgClcikedOnce)
		{
			WebViewTest.mee.myStart();
			
		}
	}

	void didCacheInterstitialEvent(string location)
	{
		Debug.Log("didCacheInterstitialEvent: " + location);
	}

	void didFinishInterstitialEvent(string param)
	{
		Debug.Log("didFinishInterstitialEvent: " + param);
	}

	/// <summary>
	/// Opens the store page only on the first call; later calls do nothing until resetAll.
	/// </summary>
	public static void rateUs()
	{
		if(!rateClcikedOnce)
		{
			Application.OpenURL("market://details?id=com.daldalor.racingmania3d");
			rateClcikedOnce = true;
		}
	}

	public static void buyPro()
	{
		if(!buyProClcikedOnce)
		{
			Application.OpenURL("market://details?id=com.daldalor.racingmania3d");
			buyProClcikedOnce = true;
		}
	}

	public static void promoUs()
	{
		if(!promoteClickOnce)
		{
			Application.OpenURL(LoadXML.imgLinkTo);
			promoteClickOnce = true;
		}
	}
	
	/// <summary>
	/// Marks the ad not ready and retries the request after 40 seconds.
	/// </summary>
	void failedToReceiveAdEvent( string error )
	{
		AdmobReady = false;
		Debug.Log( "failedToReceiveAdEvent: " + error );
		Invoke("loadnextad",40);
	}

	/// <summary>
	/// Preloads the next interstitial 40 seconds after one closes.
	/// </summary>
	void interstitialDismissingScreenEvent()
	{ 
		Invoke("loadnextad",40);
	}

	void interstitialReceivedAdEvent()
	{
		AdmobReady = true;
		Debug.Log( "interstitialReceivedAdEvent" );
	}
	void loadnextad()
	{
		AdMobAndroid.requestInterstital (LoadXML.ADMOB_ID);
		 print("after 30sec. request for next add..");
	}


	/// <summary>
	/// Shows an ad only when the gap since the last AdMob display exceeds AdmobTimer and NoAds
	/// isn't "true". The count rises in both branches, so with AdmobMaxReq 3, counts 0 to 3 show
	/// AdMob and every later call shows Chartboost. The Chartboost branch doesn't update
	/// adshowenAt, so once it is reached each later call passes the time gate.
	/// </summary>
	void showAbMobAd()
	{

		Debug.Log ("---------------- showAdmobAd ------------------");
		Debug.Log ("---time::::"+Time.time+"---- delay time----"+(adshowenAt + LoadXML.AdmobTimer));
		if ((Time.time > adshowenAt + LoadXML.AdmobTimer) && (PlayerPrefs.GetString (gameEnum.NoAds) != "true")) {
			if (adMobsCount > LoadXML.AdmobMaxReq) {

				ChartboostAndroid.showInterstitial ("splash-screen");
			} else {
				Debug.Log ("------------ show ad from game configs --------------");
				adshowenAt = Time.time;
				AdMobAndroid.displayInterstital ();
				if (Analytics.Instance) {
					Analytics.gua.sendEventHit ("pages", "Admobt displayedInterstital", null, -1);
				}
			}
			adMobsCount++;

			print("adMobsCount"+adMobsCount);

		} else {
			Debug.Log("----------- ad display timeer is low so dont display");

		}
	}

	/// <summary>
	/// Escape sets backClicked, then hides the more-games view if it is showing, or else calls
	/// myStart2.
	/// </summary>
	void forRateCheck () 
	{
		if (Input.GetKeyDown(KeyCode.Escape))
		{
			Debug.Log("unity Clicked...onEscp");
			backClicked=true;
			if(WebViewTest.ismoreGamesShowing)
			{
				Debug.Log("unity Hidinggg clicked hidWebView");
				WebViewTest.mee.hidWebView();
			}
			else
			{
				Debug.Log("unity EEEEEEEEEEEEEscape clicked");
				WebViewTest.mee.myStart2();
			}



		}
	}
		
	
	/// <summary>
	/// Both rate callbacks clear backClicked after the prompt is answered.
	/// </summary>
	public void OnRateClicked()
	{
		backClicked=false;
		Debug.Log("RateMePluginExample - Rate button clicked");
	}
	
	public void OnRemindMeClicked()
	{
		Debug.Log("Rate RemindMe button clicked backClicked" + backClicked);
		backClicked=false;

		

	}

	void OnDisable() 
	{
		resetAll();
		
	}
	/// <summary>
	/// A left mouse release checks whether the popup was tapped, then the Escape key is handled.
	/// </summary>
	void Update () 
	{

		if(Input.GetMouseButtonUp(0))
		{
			MovementControl(Input.mousePosition);
		}
		
		forRateCheck();
	}
	
	/// <summary>
	/// Returns at once off mobile. Menu and in-game pages hide the popup; level-complete and
	/// level-fail show it. The in-game, complete and fail pages call hideLayout on the Android
	/// activity. Names that match no page only log an event.
	/// </summary>
	public void runActions(string actionn,int levelNo)
	{
		if(!LoadXML.ForMobile)
		{
			print ("runActions..You Don't Have Mobile..?" + actionn);

			return;
		}
		print("Unittyy Running ADActions"+actionn);
		if(actionn == LoadXML.MENU_page)
		{
			loadActions(LoadXML.MENUfs);
			FlurryAndroid.logEvent("Menu");
			if(Analytics.Instance)
			{
				Analytics.gua.sendEventHit("pages","Menu",null,-1);
			}
			if(menuImg != null)
			{
				menuImg.SetActive(false);
			}
			AndroidJavaClass cls_UnityActivity = new AndroidJavaClass("com.example.passmsg.MainActivity");			

		}
		else if(actionn == LoadXML.INGAME_page)
		{
			print("prirovex InGame request Add..");
			FlurryAndroid.logEvent("InGame "+1);
			if(Analytics.Instance)
			{
				Analytics.gua.sendEventHit("pages", "InGame " + 1, null, -1);
			}
			loadActions(LoadXML.INGAMEfs);
			AndroidJavaClass cls_UnityActivity = new AndroidJavaClass("com.example.passmsg.MainActivity");			
			cls_UnityActivity.CallStatic("hideLayout");
			if(menuImg != null)
			{
				menuImg.SetActive(false);
			}
		}
		else if(actionn == LoadXML.LEVELCOMPLETE_page)
		{
			
			loadActions(LoadXML.LEVELCOMPLETEfs);
			FlurryAndroid.logEvent("LevelComplete "+1);
			if(Analytics.Instance)
			{
				Analytics.gua.sendEventHit("pages", "LevelComplete " + 1, null, -1);
			}
			if(menuImg)
			{
				menuImg.SetActive(true);
			}

			AndroidJavaClass cls_UnityActivity = new AndroidJavaClass("com.example.passmsg.MainActivity");			
			cls_UnityActivity.CallStatic("hideLayout");

		}
		else if(actionn == LoadXML.LEVELFAIL_page)
		{
			loadActions(LoadXML.LEVELFAILfs);
			FlurryAndroid.logEvent("LevelFail "+levelNo);
			if(Analytics.Instance)
			{
				Analytics.gua.sendEventHit("pages", "LevelFail " + 1, null, -1);
			}
			if(menuImg)
			{
				menuImg.SetActive(true);
			}
			AndroidJavaClass cls_UnityActivity = new AndroidJavaClass("com.example.passmsg.MainActivity");			
			cls_UnityActivity.CallStatic("hideLayout");
		}
		else
		{
			FlurryAndroid.logEvent("Action_"+actionn+"_"+1);
			if(Analytics.Instance)
			{
				Analytics.gua.sendEventHit("Action ", actionn, null, -1);
			}

		}
	}
	/// <summary>
	/// Loop state for loadActions, kept in fields: the current action and its index.
	/// </summary>
	private string actionn=string.Empty;
	int k=0;
	/// <summary>
	/// Runs the actions in list order and skips unknown strings. The Chartboost action shows only
	/// when impmenu.showedtimes is above 2 and NoAds isn't "true".
	/// </summary>
	void loadActions(List<string> allActions)
	{
		
		for(k=0;k<allActions.Count;k++)
		{
			actionn=allActions[k];
			Debug.Log("unity Run Action****************"+actionn);
			print("chart boost should come 1.................."+impmenu.showedtimes);
			if(actionn == LoadXML.ACTION_Admob)
			{
				showAbMobAd();
			}
			else if(actionn == LoadXML.ACTION_Chart)
			{
				
				if(impmenu.showedtimes>2 && (PlayerPrefs.GetString (gameEnum.NoAds) != "true")){
					ChartboostAndroid.showInterstitial ("splash-screen");
					print("chart boost should come 2.................."+impmenu.showedtimes);
				}
			}
			else if(actionn == LoadXML.ACTION_Rate)
			{
					RateMe.askToRate(APP_ID,
						"Congratulationsss..",
						"Please rate 3D BALL BALANCE and Play Next Level!",
						"Rate",
						null,
						"Cancle");
			}
			else if(actionn == LoadXML.ACTION_Promo)
			{
				print("can load Promo Img");
				Instantiate(Resources.Load("PromoSet"));
			}
		}
	}
	/// <summary>
	/// Downloads the promo image; on error menuImg stays null, so every later popup check does
	/// nothing.
	/// </summary>
	private IEnumerator LoadPopup()
	{
		Debug.Log("----- IEnumerator LoadImage----:imgg");
		Debug.Log(LoadXML.imgPromoPath);
		WWW www2 = new WWW(LoadXML.imgPromoPath);
		yield return www2;
		if(www2.error == null)
		{
			// A zero scale makes pixelInset set the on-screen size directly: a square of 28% of
			// screen height, e.g. 302.4 px at 1080 px. It starts hidden and persists across
			// scenes.
			menuImg = new GameObject();
			DontDestroyOnLoad(menuImg);
			menuImg.AddComponent("GUITexture");
			menuImg.transform.localScale = Vector3.zero;
			menuImg.guiTexture.pixelInset = new Rect(0,0,Screen.height*0.28f,Screen.height*0.28f);
			menuImg.transform.position = new Vector3 (0.35f,0.34f,11f);
			menuImg.guiTexture.texture = www2.texture;
			menuImg.SetActive(false);
		}
		else
		{
			print("prirovex popup png NOT loaded=");
		}
	}

	/// <summary>
	/// Hides the popup on the Loading, menu and Upgrade scenes and shows it on tryagain; other
	/// scenes keep its state.
	/// </summary>
	void OnLevelWasLoaded(int level) 
	{
		if (Application.loadedLevelName == "Loading" || Application.loadedLevelName == "menu" || Application.loadedLevelName == "Upgrade") 
		{
						if (menuImg != null)
				menuImg.SetActive (false);
				
		}
		if(Application.loadedLevelName == "tryagain")
		if (menuImg != null)
				menuImg.SetActive (true);
	}
	
	/// <summary>
	/// Acts only while the popup is active; GetScreenRect and mousePosition are both in pixels, and
	/// a tap inside logs the click and opens the promo link.
	/// </summary>
	void MovementControl(Vector2 position)
	{
		if(menuImg && menuImg.guiTexture && menuImg.activeInHierarchy)
		{
			if(menuImg.guiTexture.GetScreenRect().Contains(position))
			{
				Analytics.gua.sendEventHit("pages", "popupadclick", null, -1);
				Application.OpenURL(LoadXML.imgPromoLinkTo);
			}
		}
	}
}
