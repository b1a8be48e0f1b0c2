/*
 * Checks the web views, ad actions, store links, promo popup and Facebook posting that the game
 * runs from its scenes and its static config class. Results are read from the web view flags, from
 * Host, which records opened URLs and quitting, and from counts of log lines. Static counters such
 * as impmenu.showedtimes and the no-ads preference are set before the page actions run, because
 * they gate which ads appear.
 */
using UnityEngine;
using Xunit;

public class ServiceTests : GameTest
{
	/// <summary>
	/// Picks the exit view when exit is true and the more-games view otherwise.
	/// </summary>
	static WebViewBehavior View(bool exit) { return exit ? WebViewTest.mee.webview2 : WebViewTest.mee.webview; }

	[Fact]
	public void MoreGamesLinksOpenTheirMarketPages()
	{
		Play("level2");
		gameConfigs.moreGames();
		Assert.True(View(false).visible);
		// Only the first link opens a market page; the other two open nothing.
		Do("link http://localhost/moregames?id=com.example.game", "link http://localhost/moregames?id=short", "link http://localhost/moregames");
		Assert.Equal(new[] { "market://details?id=com.example.game" }, Host.urls);
	}

	[Fact]
	public void BackButtonHidesMoreGamesOrOpensTheExitView()
	{
		Play("level2");
		gameConfigs.moreGames();
		// The first Escape closes more games, and the second opens the exit view.
		Do("key Escape");
		Assert.False(View(false).visible || WebViewTest.ismoreGamesShowing);
		Do("key Escape");
		Assert.True(View(true).visible && WebViewTest.ismoreGamesShowing);
	}

	[Fact]
	public void ExitViewAnswersNoRateitAndYes()
	{
		Play("Upgrade");
		// "no" closes the exit view and clears the showing flag.
		Do("key Escape", "link http://localhost/exit?choice=no");
		Assert.False(View(true).visible || WebViewTest.ismoreGamesShowing);
		// "rateit" closes the view and opens the game's own market page.
		Do("key Escape", "link http://localhost/exit?choice=rateit");
		Assert.False(View(true).visible);
		Do("key Escape", "link http://localhost/exit?id=com.example.other");
		Assert.Equal(new[] { "market://details?id=com.daldalor.racingmania3d", "market://details?id=com.example.other" }, Host.urls);
		Assert.False(Host.quit);
		// "yes" opens the exit link from the settings as the third URL and then quits.
		Do("link http://localhost/exit?choice=yes");
		Assert.Equal("http://localhost/exitgame", Host.urls[2]);
		Assert.True(Host.quit);
	}

	[Fact]
	public void EachPageRunsItsActions()
	{
		Play("level2");
		// At three menu shows Chartboost may run; at two it stays off, as the Chartboost test
		// checks.
		impmenu.showedtimes = 3;
		gameConfigs.mee.runActions(LoadXML.MENU_page, 1);
		Assert.Equal(1, Logged("AdMob displayInterstital"));
		gameConfigs.mee.runActions(LoadXML.INGAME_page, 1);
		Assert.Equal(1, Logged("Chartboost showInterstitial"));
		Assert.Equal(1, Logged("hideLayout"));
		// A page with no listed actions still logs a Flurry event named by page and index.
		gameConfigs.mee.runActions("bonus", 1);
		Assert.Equal(1, Logged("Flurry logEvent Action_bonus_1"));
	}

	[Fact]
	public void AdMobWaitsForItsTimerAndHandsOverToChartboostPastTheLimit()
	{
		Play("level2");
		// Each round runs the menu page twice and then lets 61 seconds pass, beyond the 60-second
		// AdMob timer.
		for (int show = 1; show <= 5; show++)
		{
			gameConfigs.mee.runActions(LoadXML.MENU_page, 1);
			gameConfigs.mee.runActions(LoadXML.MENU_page, 1);
			Host.Run(61);
		}
		// The ten runs split into 4 displays, 4 timer refusals and 2 Chartboost hand-overs.
		Assert.Equal(4, Logged("AdMob displayInterstital"));
		Assert.Equal(2, Logged("Chartboost showInterstitial"));
		Assert.Equal(4, Logged("ad display timeer is low"));
		Assert.Equal(6, gameConfigs.adMobsCount);
		Assert.Equal(5, Logged("AdMob requestInterstital"));
	}

	[Fact]
	public void AdMobAsksAgainAfterAFailedRequest()
	{
		AdMobAndroid.failing = true;
		Play("Loading");
		Do("wait 0.1");
		Assert.False(gameConfigs.AdmobReady);
		AdMobAndroid.failing = false;
		// Within 40 seconds a second request is made and succeeds.
		Do("wait 40");
		Assert.Equal(2, Logged("AdMob requestInterstital"));
		Assert.True(gameConfigs.AdmobReady);
	}

	[Fact]
	public void ChartboostWaitsForTheThirdMenuShow()
	{
		Play("level2");
		impmenu.showedtimes = 2;
		gameConfigs.mee.runActions(LoadXML.INGAME_page, 1);
		Assert.Equal(0, Logged("Chartboost showInterstitial"));
	}

	[Fact]
	public void NoAdsOffMobileOrOnceBought()
	{
		Play("level2");
		impmenu.showedtimes = 3;
		// The bought no-ads flag blocks both ads, and so does turning off ForMobile.
		PlayerPrefs.SetString(gameEnum.NoAds, "true");
		gameConfigs.mee.runActions(LoadXML.MENU_page, 1);
		gameConfigs.mee.runActions(LoadXML.INGAME_page, 1);
		LoadXML.ForMobile = false;
		PlayerPrefs.SetString(gameEnum.NoAds, "false");
		gameConfigs.mee.runActions(LoadXML.MENU_page, 1);
		Assert.Equal(0, Logged("AdMob displayInterstital") + Logged("Chartboost showInterstitial"));
		Assert.Equal(2, Logged("Flurry"));
	}

	[Fact]
	public void BoughtNoAdsSurvivesTheDefaults()
	{
		// Set before Loading so the defaults must keep the bought flag while still filling other
		// keys.
		PlayerPrefs.SetString(gameEnum.NoAds, "true");
		Play("Loading");
		Assert.Equal("true", PlayerPrefs.GetString(gameEnum.NoAds));
		Assert.Equal("somegame", PlayerPrefs.GetString("newgamename"));
	}

	[Fact]
	public void PromoPopupShowsOnResultScreensAndOpensItsLink()
	{
		Play("level2");
		Assert.Null(GameObject.Find("New Game Object"));
		// The popup appears 2.3 seconds after Rank4.
		Do("send Rank Rank4", "wait 2.3");
		Assert.Equal(new Rect(448, 272, 224, 224), GameObject.Find("New Game Object").guiTexture.GetScreenRect());
		// The point 500, 300 lies inside the 224-pixel square that starts at 448, 272.
		Do("tap 500 300");
		Assert.Equal(new[] { "http://localhost/promo" }, Host.urls);
		foreach (string scene in new[] { "Upgrade", "tryagain", "menu", "Loading" })
		{
			Do("load " + scene);
			// Among these scenes only tryagain shows the popup.
			Assert.Equal(scene == "tryagain", GameObject.Find("New Game Object") != null);
		}
	}

	[Fact]
	public void ResultScreensRunWithoutThePromoImage()
	{
		Host.Load("Loading");
		// Set after Loading starts but before its first wait, so the image load fails and the
		// result screen still runs without errors.
		LoadXML.imgPromoPath = "missing.png";
		Do("wait 0.1", "load level2", "wait 0.1", "send Rank Rank4", "wait 2.3");
		Assert.Null(GameObject.Find("New Game Object"));
		Assert.Equal(1, Logged("popup png NOT loaded"));
		Assert.Equal(0, Logged("Error"));
	}

	[Fact]
	public void LinksOpenOnceUntilReset()
	{
		Play("Loading");
		gameConfigs.rateUs();
		gameConfigs.rateUs();
		gameConfigs.buyPro();
		gameConfigs.buyPro();
		gameConfigs.promoUs();
		gameConfigs.promoUs();
		// Rate and buy-pro open the same market page; each link opens only once.
		Assert.Equal(new[] { "market://details?id=com.daldalor.racingmania3d", "market://details?id=com.daldalor.racingmania3d", "http://localhost/promote" }, Host.urls);
		gameConfigs.resetAll();
		gameConfigs.rateUs();
		gameConfigs.buyPro();
		// After resetAll, rate and buy-pro open again: 3 + 2 = 5 URLs.
		Assert.Equal(5, Host.urls.Count);
	}

	[Fact]
	public void FacebookLogsInOnceAndPostsTheScore()
	{
		Play("level2");
		Do("send ScoreHandler AddScore");
		gameConfigs.postOnFacebook();
		gameConfigs.postOnFacebook();
		Do("wait 0.02");
		// Two posts need only one login.
		Assert.Equal(1, Logged("Facebook login"));
		Assert.True(gameConfigs.isLoggedinOnFacebook && gameConfigs.haspublishpermissions);
		Assert.Equal(4, Logged("I scored 100"));
	}
}
