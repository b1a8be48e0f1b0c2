/*
 * Plays the race levels through GameTest's host commands and checks what the player sees and what
 * is saved: the picked bike, the speed readout, the health bar, the result and pause panels, score
 * totals, sound and scenery set-up. Each test may seed PlayerPrefs or a script's static before
 * Play, because the base constructor resets both first. Play always enters through the Loading
 * scene. Commands are text lines run by the host, such as tap, wait, send, move, hit, rate and
 * key. Results are read back from found objects, logged lines, PlayerPrefs and statics.
 */
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using Xunit;

public class LevelTests : GameTest
{
	static GameObject Find(string name) { return GameObject.Find(name); }

	[Fact]
	public void PickedBikeBecomesThePlayerAndBikeTwoRestylesTheAccelerator()
	{
		// Set before Play so the values are already stored when the Upgrade scene starts.
		PlayerPrefs.SetInt("Bike2unlocked", 1);
		PlayerPrefs.SetInt("Bike3unlocked", 1);
		Play("Upgrade");
		Do("wait 1", "tap right", "wait 1", "tap play", "wait 0.1");
		// One tap right must land on the second bike: its prefab becomes the race manager's human
		// racer, and the accelerator switches to the BikeAccel texture.
		Assert.Same(Resources.Load("Vehicle2"), Find("Race_Manager").GetComponent<RacingGameKit.Race_Manager>().HumanRacerPrefab);
		Assert.Equal("BikeAccel", Tex("accel").texture.name);
		// The stub's Rect defines no equality of its own, so this compares all four floats
		// exactly.
		Assert.Equal(new Rect(0, 0, 361.9f, 190.3f), Tex("accel").pixelInset);
		// Two taps right reach the third bike, whose accelerator must show the pedal_throttle
		// texture.
		Do("load Upgrade", "wait 1.1", "tap right", "wait 1", "tap right", "wait 1", "tap play", "wait 0.1");
		Assert.Same(Resources.Load("Vehicle3"), Find("Race_Manager").GetComponent<RacingGameKit.Race_Manager>().HumanRacerPrefab);
		Assert.Equal("pedal_throttle", Tex("accel").texture.name);
	}

	[Fact]
	public void SpeedIsDrawnBesideKmh()
	{
		Play("level2");
		Do("move Player 0 0 1");
		// Host.labels keeps the order in which labels were drawn, so index 0 is the unit and index
		// 1 the number.
		KeyValuePair<Rect, string>[] labels = Host.labels.ToArray();
		Assert.Equal(" KM/H", labels[0].Value);
		// Moving one unit in one 0.02 s frame gives MotorControl's speed 1 / 0.02 × 3.6 = 180
		// km/h.
		Assert.Equal("180", labels[1].Value);
		// Equal y puts the number and the unit on the same line.
		Assert.Equal(labels[0].Key.y, labels[1].Key.y);
	}

	[Fact]
	public void SpeedIsRaisedWithTheBikeAccelerator()
	{
		Bikeinlevel.newb = 4;
		Play("level2");
		Do("move Player 0 0 1");
		// With Screen.height 800 the expected label y is 800 − 800 / 4.5 ≈ 622.2, checked to three
		// decimals.
		Assert.Equal(800 - 800 / 4.5f, Host.labels.ElementAt(1).Key.y, 3);
	}

	[Fact]
	public void HealthBarShrinksWithHitsAndFailsTheRaceAt18()
	{
		Play("level2");
		GUITexture bar = Find("HealthTexture(Clone)").guiTexture;
		// Only hits 4, 5 and 10 are checked along the way, and after the twentieth hit the bar
		// must be empty.
		for (int hit = 1; hit <= 20; hit++)
		{
			Do("hit Player");
			if (hit == 4) Assert.Equal(200, bar.pixelInset.width);
			if (hit == 5) Assert.Equal(100, bar.pixelInset.width);
			if (hit == 10) Assert.Equal(50, bar.pixelInset.width);
		}
		Assert.Equal(0, bar.pixelInset.width);
		// 2.5 s after the bar empties, the fail panel lf must exist, the bar must be hidden, and
		// the fail ad action must have run exactly once.
		Do("wait 2.5");
		Assert.NotNull(Find("lf"));
		Assert.False(bar.enabled);
		Assert.Equal(1, Logged("Running ADActionsLevelFail"));
	}

	[Fact]
	public void HealthIgnoresTaggedColliders()
	{
		Play("level2");
		GameObject ai = Find("AI");
		// Component.tag reads the owner's tag, so each new Collider carries the AI object's tag.
		for (int hit = 0; hit < 5; hit++) Find("Player").SendMessage("OnTriggerEnter", ai.AddComponent<Collider>());
		Assert.Equal(200, Find("HealthTexture(Clone)").guiTexture.pixelInset.width);
	}

	[Fact]
	public void FirstPlaceShowsTheCompletePanelAndSavesProgress()
	{
		PlayerPrefs.SetInt("Final Score", 500);
		Play("level2");
		// The panel lc must still be absent at 1.9 s and present by 2.1 s.
		Do("send ScoreHandler AddScore", "send ScoreHandler AddScore", "send Rank Rank1", "wait 1.9");
		Assert.Null(Find("lc"));
		Do("wait 0.2");
		Assert.Equal("2000", Find("bonus").guiText.text);
		Assert.Equal("200", Find("lmoney").guiText.text);
		Assert.InRange(float.Parse(Find("time").guiText.text), 2, 2.2f);
		Assert.True(Tex("one").enabled && Find("one").animation.isPlaying);
		Assert.Equal(2, PlayerPrefs.GetInt("currentLevel"));
		// Finishing first must move the level to 2 in PlayerPrefs, BikeSelection and impmenu
		// alike.
		Assert.Equal(2, BikeSelection.levelselected);
		Assert.Equal(2, impmenu.LevelNum);
		// 500 saved + 2000 bonus + 200 earned in the race = 2700.
		Assert.Equal(2700, PlayerPrefs.GetInt("Final Score"));
		// Only the 200 earned in this race is submitted, not the saved total.
		Assert.Equal(1, Logged("submitScore leaderboard-placeholder 200"));
		Do("wait 1");
		Assert.Equal(1, Logged("AdMob displayInterstital"));
		Assert.Equal(1, Logged("RateMe dialog"));
		// Taps the dialog's Rate button, which raises RateMeListener's rate event.
		Do("rate Rate");
		Assert.Equal(1, Logged("RateMePluginExample - Rate button clicked"));
		Assert.NotNull(Find("PromoSet(Clone)"));
		Assert.Equal(1, Logged("unlockAchievement achievement-level1-placeholder"));
		Assert.Equal(0, Logged("achievement-level2"));
	}

	[Theory]
	[InlineData("Rank2", "1500", "two")]
	[InlineData("Rank3", "1000", "three")]
	public void LowerPlacesOnThePodiumShowTheirRankAndBonus(string rank, string bonus, string texture)
	{
		Play("stadium");
		Do("send Rank " + rank, "wait 2.1");
		Assert.Equal(bonus, Find("bonus").guiText.text);
		Assert.True(Tex(texture).enabled && !Tex("one").enabled);
		// A second or third place in stadium also saves currentLevel, here as 4.
		Assert.Equal(4, PlayerPrefs.GetInt("currentLevel"));
	}

	[Theory]
	[InlineData("Rank4", "four")]
	[InlineData("Rank5", "five")]
	[InlineData("Rank6", null)]
	[InlineData("MakeLevelFail", "five")]
	public void OtherPlacesShowTheFailPanel(string message, string texture)
	{
		Play("level2");
		Do("send Rank " + message, "wait 2.1");
		Assert.NotNull(Find("lf"));
		Assert.Null(Find("lc"));
		// Rank6 has no texture, so both sides are false, and the check only demands that no
		// texture is looked up.
		Assert.Equal(texture != null, texture != null && Tex(texture).enabled);
		// A failed race leaves currentLevel at 0.
		Assert.Equal(0, PlayerPrefs.GetInt("currentLevel"));
		Do("wait 0.3");
		Assert.Equal(1, Logged("Flurry logEvent LevelFail 1"));
		Assert.Equal(1, Logged("AdMob displayInterstital"));
		Assert.NotNull(Find("PromoSet(Clone)"));
	}

	[Fact]
	public void ResultButtonsDoTheirJobs()
	{
		Play("level2");
		Do("send Rank Rank1", "wait 2.1", "tap next", "wait 0.1");
		Scene("Upgrade");
		Assert.Equal(2, BikeSelection.levelselected);
		Do("load level2", "send Rank Rank1", "wait 2.1", "tap retry", "wait 0.1");
		Scene("level2");
		Do("send Rank Rank1", "wait 2.1", "tap more");
		Assert.True(WebViewTest.ismoreGamesShowing);
		Do("key Escape", "tap fb");
		Assert.Equal(1, Logged("Facebook post"));
		// leader is tapped twice, yet showLeaderboard must be logged exactly once.
		Do("tap leader", "tap leader", "tap achv");
		Assert.Equal(1, Logged("showLeaderboard leaderboard-placeholder"));
		Assert.Equal(1, Logged("showAchievements"));
		Do("tap HOME", "wait 0.1");
		Scene("menu");
	}

	[Fact]
	public void FailPanelRetriesTheLevelAndShowsMoreGames()
	{
		Play("snow level");
		Do("send Rank Rank4", "wait 2.1", "tap fmore");
		Assert.True(WebViewTest.ismoreGamesShowing);
		Do("tap fretry", "wait 0.1");
		Scene("snow level");
		Assert.Null(Find("lf"));
	}

	[Fact]
	public void ResultButtonsWaitForTheirPanel()
	{
		Play("level2");
		// Taps at screen points while no result panel is shown must leave the scene unchanged.
		Do("tap 560 70", "tap 496 270", "wait 0.1");
		Scene("level2");
	}

	[Fact]
	public void ScoreAddsUpAndTheTotalCarriesOver()
	{
		PlayerPrefs.SetInt("Final Score", 1000);
		Play("level2");
		Do("send ScoreHandler AddScore", "send ScoreHandler AddScore");
		// Two AddScore messages give 200, so each adds 100.
		Assert.Equal(200, ScoreHandler.score);
		Do("send Rank Rank4", "wait 2.1");
		// 1000 saved + 200 earned = 1200, so a fourth place adds no bonus.
		Assert.Equal(1200, PlayerPrefs.GetInt("Final Score"));
		Do("load level2", "wait 0.02");
		// Reloading resets the race score to 0, while the total keeps the saved 1200.
		Assert.Equal(0, ScoreHandler.score);
		Assert.Equal(1200, ScoreHandler.totalscore);
	}

	[Fact]
	public void VolumeFollowsSoundvolAndTheEndOfARaceStopsTheBikes()
	{
		VolumeHandler.soundvol = 0;
		Play("level2");
		Assert.Equal(0, AudioListener.volume);
		AudioSource music = Find("Scene").audio;
		Do("send Scene StopBgSound");
		// StopBgSound must remove both bikes and disable the music, which comes back within 3 s
		// without the player returning.
		Assert.Null(Find("Player"));
		Assert.Null(Find("AI"));
		Assert.False(music.enabled);
		Do("wait 3");
		Assert.True(music.enabled);
		Assert.Null(Find("Player"));
	}

	[Fact]
	public void PausePageButtonsDoTheirJobs()
	{
		VolumeHandler.soundvol = 0;
		Play("level2");
		// Setting timeScale to 0 stands in for a paused game.
		Time.timeScale = 0;
		Do("tap mGames");
		Assert.True(WebViewTest.ismoreGamesShowing);
		Do("key Escape", "tap close");
		Assert.Null(Find("pausepage"));
		// Closing the pause page must restore timeScale 1 and soundvol 1.
		Assert.Equal(1, Time.timeScale);
		Assert.Equal(1, VolumeHandler.soundvol);
		Do("load level2", "wait 0.02", "tap Retry", "wait 0.1");
		Scene("level2");
		Assert.NotNull(Find("pausepage"));
		Time.timeScale = 0;
		Do("tap Home", "wait 0.1");
		Scene("menu");
		Assert.Equal(1, Time.timeScale);
	}

	[Fact]
	public void ArrowPanelScrollsWithTimeEitherWay()
	{
		Play("level2");
		ArrowPanelAnimation arrows = Find("ArrowPanel").GetComponent<ArrowPanelAnimation>();
		arrows.AnimationSpeed = 2;
		Do("wait 1");
		float x = Find("ArrowPanel").renderer.material.mainTextureOffset.x;
		// The expected offset is speed 2 times the time one step earlier, checked to three
		// decimals.
		Assert.Equal(2 * (Time.time - Host.step), x, 3);
		arrows.ToLeft = true;
		Do("wait 1");
		Assert.Equal(-2 * (Time.time - Host.step), Find("ArrowPanel").renderer.material.mainTextureOffset.x, 3);
	}

	[Fact]
	public void RearCameraFacesAwayFromTheBike()
	{
		Play("level2");
		Do("move Rear Camera 0 0 -5");
		Quaternion look = Find("Rear Camera").transform.localRotation;
		// A half turn about y is the quaternion (0, ±1, 0, 0), so |y| = 1 and w = 0 mean the
		// camera faces straight back.
		Assert.Equal(1, System.Math.Abs(look.y), 4);
		Assert.Equal(0, look.w, 4);
	}

	[Fact]
	public void EveryMeshOfTheSceneryGetsAnOcclusionMarker()
	{
		Play("level2");
		// Every listed scenery mesh must carry an EasyflowObject component after the level loads.
		foreach (string mesh in new[] { "rock", "tree", "rider" })
			Assert.NotNull(Find(mesh).GetComponent<EasyflowObject>());
	}
}
