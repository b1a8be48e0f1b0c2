/*
 * Reads a command from the text after the first '=' of each loading URL. "yes" opens
 * LoadXML.exitGame when it is longer than one character and then quits; "no" hides the exit view;
 * "rateit" hides it and opens this app's store page. Any other value over eight characters opens
 * the store page for that id.
 */
using UnityEngine;

internal class WebViewCallbackTest2 : Kogarasi.WebView.IWebViewCallback
{
    public void onLoadStart(string url)
    {
        char[] delimiters = new char[] { '='};
       string[] parts = url.Split(delimiters);
       // Stays empty when the URL has no '=', so no branch below matches.
       string str="";
       if(parts.Length>1)
       {
        str= parts[1];
       }

       if(str=="yes")
       {
        if(LoadXML.exitGame.Length>1)
        {
           Application.OpenURL(LoadXML.exitGame);
        }
           WebViewTest.mee.quietme();

       }
       else if(str=="no")
       {
           WebViewTest.mee.webview2.SetVisibility(false);
           WebViewTest.ismoreGamesShowing=false;
       }
       else if (str=="rateit")
       {
            WebViewTest.mee.webview2.SetVisibility(false);
            WebViewTest.ismoreGamesShowing=false;
            Application.OpenURL("market://details?id=" + gameConfigs.APP_ID); 

       
       }
       else if(str.Length>8)
       { 
            string buildPath = "market://details?id=" + str;
            Application.OpenURL(buildPath);
       }
       
    }

    public void onLoadFinish(string url)
    {
    }

    public void onLoadFail(string url)
    {
    }
}
