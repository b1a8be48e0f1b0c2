/*
 * Sells three in-app products through the GoogleIAB plugin and mirrors their ownership into
 * PlayerPrefs, hiding the matching button once a product is recorded. Start hides buttons for
 * unlocks already stored, subscribes the purchase and inventory handlers, and queries the store
 * for the three SKUs so that owned items are written back into PlayerPrefs. Update passes each
 * left click to MovingControls, which starts a purchase for the button that was hit. The
 * onTimeclick flag blocks new purchases until a success or failure event clears it. After each
 * success or inventory result, checkLocks works out button visibility again from the stored flags.
 */
using UnityEngine;
using System.Collections.Generic;

public class JStore : MonoBehaviour
{
	private Vector3 Store_Textpos = new Vector3(0.4f,0.85f,2f);
    private GUITexture Store_Text;

    private Vector3 noadspos = new Vector3(0.06f,0.19f,1);
    private GUITexture noads;
    
    private Vector3 unlockgunspos = new Vector3(0.36f,0.19f,1);
     private GUITexture unlockguns;
    
    private Vector3 unlockgunslevelspos = new Vector3(0.66f,0.19f,1);
     private GUITexture unlockgunslevels;
    
    private Vector3 Exit_BTpos = new Vector3(0f,0f,2f);
    private GUITexture Exit_BT;
    private Vector3 Buy1pos = new Vector3(0.11f,0.15f,1);
    private GUITexture Buy1;
    private Vector3 Buy2pos = new Vector3(0.42f,0.15f,1);
    private GUITexture Buy2;
    private Vector3 Buy3pos = new Vector3(0.71f,0.15f,1);
    private GUITexture Buy3;

     public GUITexture btn1;
     public GUITexture btn2;
     public GUITexture btn3;
     /// <summary>
     /// Set when a purchase flow starts and cleared by both purchase events, so further clicks
     /// cannot start another purchase while one is pending.
     /// </summary>
     private bool onTimeclick=false;
     private bool mgamesclicked;
     
     public GameObject storeObj;
     
     
	// Use this for initialization
     
	void Start ()
	{
        // Hides buttons from the locally stored flags right away, before any store response
        // arrives.
        checkLocks();
        
		
			string key="YOUR_GOOGLE_PLAY_PUBLIC_KEY";
                GoogleIAB.init(key);
        
        // The handlers are subscribed before the inventory query below, so its result reaches
        // them.
        GoogleIABManager.purchaseSucceededEvent += purchaseSucceededEvent;
		GoogleIABManager.purchaseFailedEvent += purchaseFailedEvent;
		GoogleIABManager.queryInventorySucceededEvent += queryInventorySucceededEvent;
		GoogleIABManager.queryInventoryFailedEvent += queryInventoryFailedEvent;
                
                      
            
        
        onTimeclick=false;

        // These SKU strings must match the ones tested in the handlers and sent by MovingControls,
        // or that product is never recorded.
        string[] skus = new string[3]{"com.daldalor.racingmania3d.noads","com.daldalor.racingmania3d.unlockallbikes","com.daldalor.racingmania3d.unlockallbikesandlevels"};
		
        
        
		GoogleIAB.queryInventory( skus );
        
        
        

	}
    
    /// <summary>
    /// Only hides buttons and never shows them again; missing keys read as 0 or an empty string, so
    /// nothing hides on a first run. Button 2 needs all six flags Bike2 to Bike7 at 1 or more, and
    /// button 3 also needs LevelsUnlocked at 10 or more. With six bikes unlocked and LevelsUnlocked
    /// at 7, only btn2 is hidden.
    /// </summary>
    void checkLocks()
    {
        if(PlayerPrefs.GetString(gameEnum.NoAds) =="true")
        {
            btn1.gameObject.SetActive(false);
        }
        
        if(PlayerPrefs.GetInt("Bike2unlocked")>=1 && PlayerPrefs.GetInt("Bike3unlocked")>=1 && PlayerPrefs.GetInt("Bike4unlocked")>=1 && PlayerPrefs.GetInt("Bike5unlocked")>=1 &&  PlayerPrefs.GetInt("Bike6unlocked")>=1 && PlayerPrefs.GetInt("Bike7unlocked")>=1)
        {
            btn2.gameObject.SetActive(false);
        }
        
        if(PlayerPrefs.GetInt("Bike2unlocked")>=1 && PlayerPrefs.GetInt("Bike3unlocked")>=1 && PlayerPrefs.GetInt("Bike4unlocked")>=1 && PlayerPrefs.GetInt("Bike5unlocked")>=1 &&  PlayerPrefs.GetInt("Bike6unlocked")>=1 && PlayerPrefs.GetInt("Bike7unlocked")>=1 && PlayerPrefs.GetInt(gameEnum.LevelsUnlocked)>=10  )
        {
            btn3.gameObject.SetActive(false);
        }
    }
    
    
    /// <summary>
    /// Clears the pending flag, then writes the same PlayerPrefs values as the inventory handler
    /// for the purchased product.
    /// </summary>
    void purchaseSucceededEvent (GooglePurchase purchase) {
		onTimeclick=false;
        if(purchase.productId=="com.daldalor.racingmania3d.noads")
        {
            // Stored as the string "true", the exact value checkLocks compares against.
            PlayerPrefs.SetString(gameEnum.NoAds, "true");
		   btn1.gameObject.SetActive(false);
        }
        
        if(purchase.productId=="com.daldalor.racingmania3d.unlockallbikes")
        {
            PlayerPrefs.SetInt("Bike2unlocked", 1);
			PlayerPrefs.SetInt("Bike3unlocked", 1);
			PlayerPrefs.SetInt("Bike4unlocked", 1);
			PlayerPrefs.SetInt("Bike5unlocked", 1);
			PlayerPrefs.SetInt("Bike6unlocked", 1);
			PlayerPrefs.SetInt("Bike7unlocked", 1);
            btn2.gameObject.SetActive(false);
        }
        
        
        
        if(purchase.productId=="com.daldalor.racingmania3d.unlockallbikesandlevels")
        {
            PlayerPrefs.SetInt("Bike2unlocked", 1);
			PlayerPrefs.SetInt("Bike3unlocked", 1);
			PlayerPrefs.SetInt("Bike4unlocked", 1);
			PlayerPrefs.SetInt("Bike5unlocked", 1);
			PlayerPrefs.SetInt("Bike6unlocked", 1);
			PlayerPrefs.SetInt("Bike7unlocked", 1);
			// 10 is the level count checkLocks requires before it hides btn3.
			PlayerPrefs.SetInt(gameEnum.LevelsUnlocked, 10);
            btn3.gameObject.SetActive(false);
        }
        
        // The bundle also sets every bike flag, so this call hides btn2 as well after a bundle
        // purchase.
        checkLocks();
         	
		
	}
 
	/// <summary>
	/// Queries ownership again, so a product the store already records as owned still gets written
	/// into PlayerPrefs by the inventory handler.
	/// </summary>
	void purchaseFailedEvent (string error) {
		onTimeclick=false;
        string[] skus = new string[3]{"com.daldalor.racingmania3d.noads","com.daldalor.racingmania3d.unlockallbikes","com.daldalor.racingmania3d.unlockallbikesandlevels"};
		
        
		GoogleIAB.queryInventory( skus );
		
	}
 
	void queryInventoryFailedEvent (string error) {
		
		
	}
 
	/// <summary>
	/// Repeats the PlayerPrefs writes for each owned product; products outside the three SKUs are
	/// ignored, and an empty list changes nothing before checkLocks runs.
	/// </summary>
	void queryInventorySucceededEvent (List<GooglePurchase> purchases, List<GoogleSkuInfo> skus) {
		Debug.Log( string.Format( "queryInventorySucceededEvent. total purchases: {0}, total skus: {1}", purchases.Count, skus.Count ) );
		Prime31.Utils.logObject( purchases );
		Prime31.Utils.logObject( skus );
		
		foreach( GooglePurchase each in purchases )
		{
		        if(each.productId=="com.daldalor.racingmania3d.noads")
                {
                    PlayerPrefs.SetString(gameEnum.NoAds, "true");
            		   btn1.gameObject.SetActive(false);
                }
                
                if(each.productId=="com.daldalor.racingmania3d.unlockallbikes")
                {
                    PlayerPrefs.SetInt("Bike2unlocked", 1);
        			PlayerPrefs.SetInt("Bike3unlocked", 1);
        			PlayerPrefs.SetInt("Bike4unlocked", 1);
        			PlayerPrefs.SetInt("Bike5unlocked", 1);
        			PlayerPrefs.SetInt("Bike6unlocked", 1);
        			PlayerPrefs.SetInt("Bike7unlocked", 1);
                    btn2.gameObject.SetActive(false);
                }
                
                
                
                if(each.productId=="com.daldalor.racingmania3d.unlockallbikesandlevels")
                {
                    PlayerPrefs.SetInt("Bike2unlocked", 1);
        			PlayerPrefs.SetInt("Bike3unlocked", 1);
        			PlayerPrefs.SetInt("Bike4unlocked", 1);
        			PlayerPrefs.SetInt("Bike5unlocked", 1);
        			PlayerPrefs.SetInt("Bike6unlocked", 1);
        			PlayerPrefs.SetInt("Bike7unlocked", 1);
        			PlayerPrefs.SetInt(gameEnum.LevelsUnlocked, 10);
                     btn3.gameObject.SetActive(false);
                }
                
         
		}
     
        checkLocks();
             
      
	}

	// Update is called once per frame
	void Update ()
	{
		// Left clicks are ignored while a web view has set ismoreGamesShowing.
		if(Input.GetMouseButtonDown(0) && !WebViewTest.ismoreGamesShowing)
		{
			MovingControls(Input.mousePosition);
		}
		
	}


	/// <summary>
	/// Each test needs the click inside the button's screen rect, no purchase pending, and the
	/// GUITexture component enabled. The first match sets onTimeclick, so the remaining tests in
	/// the same call fail and at most one purchase starts per click.
	/// </summary>
	void MovingControls (Vector2 position) {
		if ( btn1.GetScreenRect().Contains(position) && !onTimeclick && btn1.enabled) {
			Debug.Log("Btn Click1");
			GoogleIAB.purchaseProduct( "com.daldalor.racingmania3d.noads", "payload that gets stored and returned" );
            
            onTimeclick=true;
		}
		
        if ( btn2.GetScreenRect().Contains(position) && !onTimeclick && btn2.enabled) {
			Debug.Log("Btn Click2");
            GoogleIAB.purchaseProduct("com.daldalor.racingmania3d.unlockallbikes","payload that gets stored and returned" );

            onTimeclick=true;
		}
        
        if ( btn3.GetScreenRect().Contains(position) && !onTimeclick && btn3.enabled) {
			Debug.Log("Btn Click3");
            GoogleIAB.purchaseProduct("com.daldalor.racingmania3d.unlockallbikesandlevels","payload that gets stored and returned" );

            onTimeclick=true;
		}

	}
	
}
