/*
 * Drives the loading, bike selection and store scenes through scripted taps, waits, key presses
 * and scene loads, then checks screen layout, scene changes, parsed settings and saved player
 * preferences. Several tests set static fields or preferences before Play, so a scene reads them
 * when it starts. The purchase tests carry state across scenes: a store purchase is checked later
 * by loading the bike selection scene.
 */
using System.Linq;
using UnityEngine;
using Xunit;

public class MenuTests : GameTest
{
	[Fact]
	public void LoadingPageFitsItsArtAndGoesToUpgradeAfterThreeSeconds()
	{
		Screen.width = 640;
		Play("Loading");
		// At width 640 the background is 640 by 400, half of the 1280 by 800 splash at the width
		// used in the splash test.
		Assert.Equal(new Rect(0, 0, 640, 400), Tex("Loading_bg").pixelInset);
		// The title keeps a 4 to 1 aspect ratio after fitting.
		Assert.Equal(4, Tex("Title").pixelInset.width / Tex("Title").pixelInset.height);
		// The waits at 2.9 and 3.1 seconds bracket the three-second switch to Upgrade.
		Do("wait 2.9");
		Scene("Loading");
		Do("wait 0.2");
		Scene("Upgrade");
	}

	[Fact]
	public void SplashFillsTheScreenUntilMenuLoads()
	{
		Play("Loading");
		Assert.Equal(new Rect(0, 0, 1280, 800), Tex("Splash").pixelInset);
		// The splash must outlast the Upgrade load and go only once Menu loads.
		Do("load Upgrade", "wait 0.1");
		Assert.NotNull(GameObject.Find("Splash"));
		Do("load Menu", "wait 0.1");
		Assert.Null(GameObject.Find("Splash"));
	}

	[Fact]
	public void SettingsFileFillsLinksIdsTimersAndPageActions()
	{
		Play("Loading");
		// These values come from the settings file that the Loading scene reads, so Play must run
		// first.
		Assert.True(LoadXML.ForMobile && LoadXML.popUpRequire);
		Assert.Equal("http://localhost/moregames", LoadXML.moregameLinkNormal);
		Assert.Equal("http://localhost/exitgame", LoadXML.exitGame);
		Assert.Equal("admob-interstitial-placeholder", LoadXML.ADMOB_ID);
		Assert.Equal(60, LoadXML.AdmobTimer);
		Assert.Equal(3, LoadXML.AdmobMaxReq);
		Assert.Equal(new[] { "admob" }, LoadXML.MENUfs);
		Assert.Equal(new[] { "chartboost" }, LoadXML.INGAMEfs);
		Assert.Equal(new[] { "admob", "rate", "promo" }, LoadXML.LEVELCOMPLETEfs);
		Assert.Equal(new[] { "admob", "promo" }, LoadXML.LEVELFAILfs);
	}

	[Fact]
	public void BikeSelectionStepsThroughBikesAndPlaysTheSelectedLevel()
	{
		Play("Upgrade");
		// The one-second wait lets the opening transition finish before any arrow tap counts.
		Do("wait 1");
		// The first bike has no left arrow.
		Assert.Null(GameObject.Find("left"));
		Assert.True(Tex("play").enabled && !Tex("lock").enabled && !Tex("buy").enabled);
		// One right step reaches bike 2, which is locked, so play is hidden and lock and buy are
		// shown.
		Do("tap right", "wait 1");
		Assert.True(!Tex("play").enabled && Tex("lock").enabled && Tex("buy").enabled);
		Assert.True(GameObject.Find("bike2") && !GameObject.Find("bike1"));
		Assert.Equal("biketransition", GameObject.Find("BikeSelection").audio.clip.name);
		// After four right steps in total the right arrow is gone.
		Do("tap right", "wait 1", "tap right", "wait 1", "tap right", "wait 1");
		Assert.Null(GameObject.Find("right"));
		// Four left steps lead back to bike 1.
		Do("tap left", "wait 1", "tap left", "wait 1", "tap left", "wait 1", "tap left", "wait 1");
		Assert.True(Tex("play").enabled && GameObject.Find("bike1"));
		// With level 3 selected, play loads the stadium scene.
		BikeSelection.levelselected = 3;
		Do("tap play", "wait 0.1");
		Scene("stadium");
	}

	[Theory]
	[InlineData("tap HOME", 4)]
	[InlineData("tap storebtn", 2)]
	[InlineData("key Escape", 3)]
	public void BikeSelectionLeavesForTheMenuPage(string command, int page)
	{
		Play("Upgrade");
		Do("wait 1", command, "wait 0.1");
		// Each exit sets the menu page number before "new menu" loads.
		Assert.Equal(page, mynewmeu.numbers);
		Scene("new menu");
	}

	[Fact]
	public void BikeSelectionIgnoresArrowsDuringATransitionAndPlayOnALockedBike()
	{
		Play("Upgrade");
		// The second tap lands inside the first one-second transition and is dropped, so bikeno
		// stops at 2 and not 3.
		Do("wait 1", "tap right", "tap right", "wait 1");
		Assert.Equal(2, GameObject.Find("BikeSelection").GetComponent<BikeSelection>().bikeno);
		// Tapping buy on the locked bike stays in Upgrade and plays the button click.
		Do("tap buy", "wait 0.1");
		Scene("Upgrade");
		Assert.Equal("buttonclick", GameObject.Find("BikeSelection").audio.clip.name);
	}

	[Fact]
	public void BikeSelectionMutesItsSoundWhenSoundIsOff()
	{
		// Set before Play so the scene sees sound off when it starts.
		BikeSelection.soundoff = 1;
		Play("Upgrade");
		Assert.False(GameObject.Find("BikeSelection").audio.enabled);
	}

	[Fact]
	public void SoundButtonIsOnAtFirstRunTogglesAndIsRemembered()
	{
		Play("store");
		Assert.Equal("sound_on", Tex("SoundOnOff").texture.name);
		Assert.Equal(1, AudioListener.volume);
		Do("tap SoundOnOff");
		Assert.Equal("sound_off", Tex("SoundOnOff").texture.name);
		Assert.Equal(0, AudioListener.volume);
		// The reload shows that the choice is read back from the saved "Sound" preference.
		Do("load store", "wait 0.02");
		Assert.Equal("sound_off", Tex("SoundOnOff").texture.name);
		Assert.Equal("Off", PlayerPrefs.GetString("Sound"));
	}

	[Fact]
	public void StoreProductTapEndsUnpaidAndQueriesAgain()
	{
		Play("store");
		// No product is approved, so the purchase ends unpaid.
		Do("wait 0.1", "tap btn1", "wait 0.1");
		Assert.Equal(1, Logged("purchase failed, unpaid: com.daldalor.racingmania3d.noads"));
		// Two queries: one when the store opens and one after the failure.
		Assert.Equal(2, Logged("queryInventorySucceededEvent"));
		Assert.True(GameObject.Find("btn1") && PlayerPrefs.GetString(gameEnum.NoAds) == "false");
	}

	[Fact]
	public void StorePurchaseUnlocksBikesThatBikeSelectionThenPlays()
	{
		// Only this product is approved, so tapping btn2 succeeds.
		GoogleIAB.approved = new[] { "com.daldalor.racingmania3d.unlockallbikes" };
		Play("store");
		Do("wait 0.1", "tap btn2", "wait 0.1");
		Assert.Null(GameObject.Find("btn2"));
		Assert.NotNull(GameObject.Find("btn3"));
		Assert.Equal(1, PlayerPrefs.GetInt("Bike7unlocked"));
		// The 1.1-second wait clears the opening transition; one right step then reaches bike 2,
		// now unlocked.
		Do("load Upgrade", "wait 1.1", "tap right", "wait 1");
		Assert.True(Tex("play").enabled && !Tex("lock").enabled);
		Do("tap play", "wait 0.1");
		Scene("level2");
		Assert.Equal(2, Bikeinlevel.newb);
	}

	[Fact]
	public void StoreHidesProductsThatTheQueryFindsOwned()
	{
		// Two owned products remove all three buttons and set both the no-ads and levels-unlocked
		// preferences.
		GoogleIAB.owned = new[] { "com.daldalor.racingmania3d.noads", "com.daldalor.racingmania3d.unlockallbikesandlevels" };
		Play("store");
		Do("wait 0.1");
		Assert.Null(GameObject.Find("btn1"));
		Assert.Null(GameObject.Find("btn2"));
		Assert.Null(GameObject.Find("btn3"));
		Assert.Equal("true", PlayerPrefs.GetString(gameEnum.NoAds));
		Assert.Equal(10, PlayerPrefs.GetInt(gameEnum.LevelsUnlocked));
	}

	[Fact]
	public void FindAndFitScalesAButtonToTheScreenWidth()
	{
		Screen.width = 640;
		GUITexture button = new GameObject("button").AddComponent<GUITexture>();
		button.pixelInset = new Rect(0, 0, 128, 64);
		GUIUtils.FindAndFit("button");
		// 128 by 64 becomes 64 by 32 at a 640-wide screen.
		Assert.Equal(new Rect(0, 0, 64, 32), button.pixelInset);
	}
}
