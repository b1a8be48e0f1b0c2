// Stand-in for the Kogarasi web view plug-in: no browser. LoadURL keeps the URL and, once a
// callback is set, reports onLoadStart then onLoadFinish to it; SetVisibility keeps the state.
using UnityEngine;

namespace Kogarasi.WebView
{
	public interface IWebViewCallback
	{
		void onLoadStart(string url);
		void onLoadFinish(string url);
		void onLoadFail(string url);
	}
}

public class WebViewBehavior : MonoBehaviour
{
	public string url;
	public bool visible;
	Kogarasi.WebView.IWebViewCallback callback;
	bool unreported;

	public void LoadURL(string url)
	{
		this.url = url;
		unreported = true;
		Report();
	}

	public void SetVisibility(bool state) { visible = state; }

	public void setCallback(Kogarasi.WebView.IWebViewCallback callback)
	{
		this.callback = callback;
		Report();
	}

	void Report()
	{
		if (callback == null || !unreported) return;
		unreported = false;
		callback.onLoadStart(url);
		callback.onLoadFinish(url);
	}
}

/// <summary>A second web view component on the same object.</summary>
public class WebViewBehavior2 : WebViewBehavior { }
