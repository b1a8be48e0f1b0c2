using UnityEngine;

internal class WebViewCallbackTest : Kogarasi.WebView.IWebViewCallback
{
    public void onLoadStart(string url)
    {
        
        char[] delimiters = new char[] { '='};
       string[] parts = url.Split(delimiters);

         
            // Only the text between the first and second '=' is used, and it must be longer than
            // eight characters; "x?id=com.a.b" yields "com.a.b", 7 characters, so it is ignored.
            if(parts.Length>1 && parts[1].Length>8)
            { 
                string buildPath = "market://details?id=" + parts[1];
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
