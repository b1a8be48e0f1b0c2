/*
 * Holds two web views, one for a more-games page and one for an exit page, and exposes a static
 * instance and a visibility flag to the callbacks and to JStore. Start loads each URL hidden and
 * attaches its callback, but only when LoadXML.ForMobile is set. myStart and myStart2 then show a
 * view and set ismoreGamesShowing, which JStore's Update checks so it can ignore clicks, while
 * hidWebView hides both views.
 */
using UnityEngine;


 public class WebViewTest : MonoBehaviour
{
    WebViewCallbackTest m_callback;
    WebViewCallbackTest2 m_callback2;
   
    public WebViewBehavior webview;
    public WebViewBehavior2 webview2;

    /// <summary>
    /// Static so other scripts read it without a reference; cleared by hidWebView and by the exit
    /// callback's "no" and "rateit" branches.
    /// </summary>
    public static bool ismoreGamesShowing=false;
    /// <summary>
    /// Assigned in Start, so it stays null until a WebViewTest has started; the exit callback
    /// reaches webview2 and quietme through it.
    /// </summary>
    public static WebViewTest mee=null;
   
    public void Start()
    {
        mee=this;
        
        // When ForMobile is false, no URL is loaded and both callback fields stay null.
        if(LoadXML.ForMobile)
        {
            m_callback = new WebViewCallbackTest(); 
            m_callback2 = new WebViewCallbackTest2(); 

           
            webview = GetComponent<WebViewBehavior>();

            if (webview != null)
            {
                webview.LoadURL(LoadXML.moregameLinkNormal);
                
                webview.SetVisibility(false);
                webview.setCallback(m_callback);
            }

           

            webview2 = GetComponent<WebViewBehavior2>();

            if (webview2 != null)
            {
                webview2.LoadURL(LoadXML.moregamelinkExit);

                webview2.SetVisibility(false);
                webview2.setCallback(m_callback2);
                
            }
          
        }
    }
    
    public void myStart()
    {
        if (webview != null)
        { 
            webview.SetVisibility(true);
                webview.setCallback(m_callback); 
                ismoreGamesShowing=true;
        }


    }
    
    public void hidWebView()
    {

        ismoreGamesShowing=false;
        webview.SetVisibility(false);
        webview2.SetVisibility(false);
        ismoreGamesShowing=false;
    }

    
    public void myStart2()
    {
         if (webview2 != null)
        {
            webview2.SetVisibility(true);
            webview2.setCallback(m_callback2);
            ismoreGamesShowing=true;
        }
        
        
        
    }
    
    
    public void quietme()
    {
       
         Application.Quit();
    }
    
    
   }
