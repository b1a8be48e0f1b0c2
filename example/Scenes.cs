// The host's part of the scenes (Unity would load them from the project): each is built in code
// with only the objects the scripts look up, blank placeholder art, and no two buttons on one spot
// but play and buy.
using System;
using System.IO;
using UnityEngine;

/// <summary>
/// Register must run before Host.Load, which builds a scene by calling the builder registered under
/// its name; an unregistered name loads an empty scene.
/// </summary>
public static class Scenes
{
	/// <summary>The level names of BikeSelection.Checklevel, level 1 first.</summary>
	public static readonly string[] levels = { "level2", "level 3", "stadium", "city level", "snow level", "mountain level", "stadium 2nd", "desert 2nd", "snow lecel 2", "mountain level 1" };

	/// <summary>
	/// Registration order numbers the scenes for Application.loadedLevel: Loading 0, Upgrade 1,
	/// store 2, then the levels from 3 on.
	/// </summary>
	public static void Register()
	{
		Host.Scene("Loading", Loading);
		Host.Scene("Upgrade", Upgrade);
		Host.Scene("store", Store);
		for (int i = 0; i < levels.Length; i++)
		{
			// Each level's result screen points at the level after it, capped at the count: the
			// first level gets 2, the last gets 10 rather than 11.
			int nextno = Math.Min(i + 2, levels.Length);
			// nextno is declared inside the loop, so each delegate keeps its own value; a delegate
			// capturing i would see the loop's end value.
			Host.Scene(levels[i], delegate { Level(nextno); });
		}
		// Vehicles, the health bar and the promo texture are assets: Host.Asset takes them and
		// their children out of the live objects, so scene loads leave them alone and they are
		// found by name.
		for (int i = 1; i <= 7; i++) Host.Asset(new GameObject("Vehicle" + i));
		Host.Asset(Tex("HealthTexture", 0, 0, 200, 20, null).gameObject);
		Host.Asset(Tex("PromoSet", 0.3f, 0.3f, 512, 256, null).gameObject);
	}

	/// <summary>
	/// A null parent makes a root object; Host.Load destroys root objects, and their children go
	/// with them.
	/// </summary>
	static GameObject Obj(string name, Transform parent)
	{
		GameObject go = new GameObject(name);
		go.transform.parent = parent;
		return go;
	}

	/// <summary>A GUITexture at a viewport position, with a blank texture of its own name and its designed size as inset.</summary>
	static GUITexture Tex(string name, float x, float y, float width, float height, Transform parent)
	{
		GUITexture t = Obj(name, parent).AddComponent<GUITexture>();
		t.transform.position = new Vector3(x, y, 0);
		// The blank texture carries the object's name, so the screen command can print which art
		// it stands for.
		t.texture = new Texture2D { name = name };
		// With the inset at 0, 0 the rect's bottom left sits on the viewport point: x 0.45 on a
		// 1280-pixel-wide screen starts at 576, and a button spans 96 by 64 from there.
		t.pixelInset = new Rect(0, 0, width, height);
		return t;
	}

	static GUITexture Button(string name, float x, float y, Transform parent = null) { return Tex(name, x, y, 96, 64, parent); }

	static GUIText Text(string name, Transform parent) { return Obj(name, parent).AddComponent<GUIText>(); }

	static AudioClip Clip(string name) { return new AudioClip { name = name }; }

	/// <summary>
	/// Components are only added and wired here; Host.Load builds inside a batch, so Awake runs
	/// after the builder returns, and fields set after AddComponent, such as settingsPath, are in
	/// place when Awake reads them.
	/// </summary>
	static void Loading()
	{
		GameObject services = Obj("Services", null);
		// The settings file is looked up beside the executable, not in the working directory.
		services.AddComponent<LoadXML>().settingsPath = Path.Combine(AppContext.BaseDirectory, "settings.xml");
		services.AddComponent<gameConfigs>();
		services.AddComponent<WebViewTest>();
		services.AddComponent<WebViewBehavior>();
		services.AddComponent<WebViewBehavior2>();
		services.AddComponent<Analytics>();
		services.AddComponent<Facebook_Temp>();
		// The splash is a child of Services, so it lives and dies with that object.
		GUITexture splash = Tex("Splash", 0, 0, 640, 400, services.transform);
		splash.gameObject.AddComponent<SplasLoading>().SplasScreen = splash;
		Obj("LoadingPage", null).AddComponent<LoadingPage>().gotoUp = true;
		Tex("Title", 0.3f, 0.6f, 512, 128, null);
		Tex("Loading_bg", 0, 0, 1280, 800, null);
	}

	static void Upgrade()
	{
		GameObject go = Obj("BikeSelection", null);
		// BikeSelectionSound plays through the AudioSource on its own object, so the source goes
		// on the same object.
		go.AddComponent<AudioSource>();
		BikeSelectionSound sound = go.AddComponent<BikeSelectionSound>();
		sound.buttonclick = Clip("buttonclick");
		sound.biketransition = Clip("biketransition");
		BikeSelection selection = go.AddComponent<BikeSelection>();
		foreach (string card in new[] { "AVLB", "FREE", "FREE DETAILS", "second", "secondd", "third", "thirdd", "four", "fourd", "five", "fived" })
			Tex(card, 0.02f, 0.9f, 256, 64, null);
		Button("left", 0.05f, 0.45f);
		Button("right", 0.88f, 0.45f);
		// Play and buy share a spot; the tap command tells them apart by name and enabled state.
		Button("play", 0.45f, 0.1f);
		Button("buy", 0.45f, 0.1f);
		Tex("lock", 0.45f, 0.4f, 128, 128, null);
		Button("storebtn", 0.9f, 0.8f);
		Button("HOME", 0.82f, 0.8f);
		selection.AvailableMoney = Text("AvailableMoney", null);
		selection.bike1 = Obj("bike1", null);
		selection.bike2 = Obj("bike2", null);
		selection.bike3 = Obj("bike3", null);
		selection.bike4 = Obj("bike4", null);
		selection.bike5 = Obj("bike5", null);
		// The effect is an asset, as a prefab field would be, and not an object of the scene.
		selection.bikeeffect = Host.Asset(new GameObject("bikeeffect"));
		selection.t1 = Obj("t1", null);
		selection.fff = Obj("fff", null);
		selection.tt = Obj("tt", null);
		selection.dummybike = Obj("dummybike", null);
		selection.dummybike.transform.rotation = Quaternion.Euler(0, 30, 0);
		selection.floor = Obj("floor", null);
		selection.speed = 0.5f;
	}

	static void Store()
	{
		JStore store = Obj("Store", null).AddComponent<JStore>();
		store.btn1 = Button("btn1", 0.06f, 0.19f);
		store.btn2 = Button("btn2", 0.36f, 0.19f);
		store.btn3 = Button("btn3", 0.66f, 0.19f);
		SoundOnOff sound = Button("SoundOnOff", 0.9f, 0.85f).gameObject.AddComponent<SoundOnOff>();
		sound.onTexture = new Texture2D { name = "sound_on" };
		sound.OffTexture = new Texture2D { name = "sound_off" };
	}

	static void Level(int nextno)
	{
		GameObject manager = Obj("Race_Manager", null);
		manager.AddComponent<RacingGameKit.Race_Manager>();
		manager.AddComponent<Bikeinlevel>();
		Tex("accel", 0.7f, 0.11f, 128, 128, null).texture.name = "pedal_throttle";
		// BikeAccel starts disabled, so tapping it by name reports it not visible until a script
		// enables it.
		Tex("BikeAccel", 0.7f, 0.11f, 128, 128, null).enabled = false;

		GameObject player = Obj("Player", null);
		player.tag = "Player";
		player.AddComponent<MotorControl>();
		player.AddComponent<MotorGUI>().GUISkin = new GUISkin();
		player.AddComponent<HealthController>();
		player.AddComponent<Collider>();
		Obj("AI", null).tag = "AI";
		Obj("Main Camera", null).tag = "MainCamera";
		GameObject rear = Obj("Rear Camera", null);
		rear.transform.localPosition = new Vector3(0, 2, -5);
		rear.AddComponent<RearLookAt>().target = player.transform;
		GameObject scene = Obj("Scene", null);
		scene.AddComponent<AudioSource>();
		scene.AddComponent<VolumeHandler>();
		Obj("ScoreHandler", null).AddComponent<ScoreHandler>();
		Obj("RaceUI", null).AddComponent<RaceUIMobileSample>();

		GameObject rank = Obj("Rank", null);
		rank.AddComponent<AudioSource>();
		Inlevelrank result = rank.AddComponent<Inlevelrank>();
		result.audiocomp = Clip("audiocomp");
		result.button = Clip("button");
		// The result screen's next level, worked out in Register.
		result.nextno = nextno;
		result.lc = Panel("lc", new[] { "trackcomplete", "one", "two", "three" }, new[] { "lmoney", "time", "bonus" });
		string[] buttons = { "more", "retry", "next", "fb", "leader", "achv" };
		// Result buttons are children of the panel, 0.15 apart from 0.05: more at 0.05, retry at
		// 0.2, on to achv at 0.8.
		for (int i = 0; i < buttons.Length; i++) Button(buttons[i], 0.05f + 0.15f * i, 0.3f, result.lc.transform);
		result.lf = Panel("lf", new[] { "trackfailed", "four", "five" }, new[] { "fmoney", "ftime" });
		Button("fmore", 0.05f, 0.45f, result.lf.transform);
		Button("fretry", 0.2f, 0.45f, result.lf.transform);

		GameObject pause = Obj("pausepage", null);
		pause.AddComponent<hidePause>();
		Tex("pausebg", 0.1f, 0.1f, 845, 482, pause.transform);
		Button("Home", 0.3f, 0.7f, pause.transform);
		Button("mGames", 0.45f, 0.7f, pause.transform);
		Button("Retry", 0.6f, 0.7f, pause.transform);
		Button("close", 0.75f, 0.7f, pause.transform);

		GameObject arrows = Obj("ArrowPanel", null);
		arrows.AddComponent<Renderer>();
		arrows.AddComponent<ArrowPanelAnimation>().StartAnimation = true;
		GameObject scenery = Obj("Scenery", null);
		scenery.AddComponent<EasyFlow_DynamicObjectHandler>();
		Obj("rock", scenery.transform).AddComponent<MeshFilter>();
		Obj("tree", scenery.transform).AddComponent<MeshFilter>();
		Obj("rider", scenery.transform).AddComponent<SkinnedMeshRenderer>();
	}

	/// <summary>An inactive result panel with its backgrounds, its rank textures (hidden, animated), its texts and a HOME button.</summary>
	static GameObject Panel(string name, string[] ranks, string[] texts)
	{
		GameObject panel = Obj(name, null);
		// All five background bars share one spot behind the rank textures and texts.
		foreach (string bar in new[] { "upbar", "downbar", "completebg", "yellowbar", "scorebg" }) Tex(bar, 0.1f, 0.2f, 1024, 512, panel.transform);
		foreach (string rank in ranks)
		{
			GUITexture t = Tex(rank, 0.4f, 0.6f, 256, 128, panel.transform);
			// Only the title whose name starts with "track" starts shown; the numbered rank
			// textures start hidden.
			t.enabled = rank.StartsWith("track");
			t.gameObject.AddComponent<Animation>();
		}
		foreach (string text in texts) Text(text, panel.transform);
		Button("HOME", 0.4f, 0.056f, panel.transform);
		// The panel is deactivated last, once its children exist; while it is inactive, neither it
		// nor its buttons are in Host.scene, so tap and screen ignore them until a script
		// activates it.
		panel.SetActive(false);
		return panel;
	}
}
