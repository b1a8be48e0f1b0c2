// The start: registers the scenes, loads "Loading" and runs typed commands, one a line, printing
// what the game logs. See README.md for the commands.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using UnityEngine;

public static class Program
{
	/// <summary>
	/// Host.Load wakes the first scene's scripts and the one Frame runs their Start before the
	/// first command; lines are then read until input ends or a script sets Host.quit.
	/// </summary>
	public static void Main()
	{
		Scenes.Register();
		Host.Load("Loading");
		Host.Frame();
		string line;
		while (!Host.quit && (line = Console.ReadLine()) != null)
		{
			try
			{
				Run(line);
			}
			catch (SystemException)
			{
				// A bad number or an unknown key name throws while the command is read, and is
				// reported here instead of ending the loop.
				Console.WriteLine("unreadable command: " + line);
			}
		}
	}

	static float Number(string word) { return float.Parse(word, CultureInfo.InvariantCulture); }

	static GameObject Find(string name)
	{
		GameObject go = GameObject.Find(name);
		if (go == null) Console.WriteLine("no active object " + name);
		return go;
	}

	/// <summary>
	/// A view is listed from its own object only; without the gameObject check, one on a child
	/// would also come once for each active ancestor.
	/// </summary>
	static IEnumerable<WebViewBehavior> Views() { return Host.scene.SelectMany(o => o.GetComponentsInChildren<WebViewBehavior>().Where(v => v.visible && v.gameObject == o)); }

	/// <summary>Runs one command; each but screen and prefs runs at least one frame after it acts.</summary>
	public static void Run(string line)
	{
		// Words split on single spaces, so names with spaces survive the joins below: "send Main
		// Camera Fire" gives allButLast "Main Camera" and last "Fire".
		string[] words = line.Trim().Split(' ');
		string rest = string.Join(" ", words.Skip(1));
		string last = words[words.Length - 1], allButLast = string.Join(" ", words.Skip(1).Take(words.Length - 2));
		float x;
		GameObject go;
		switch (words[0])
		{
			case "tap":
				// Two numbers tap a pixel point; anything else is read as a button name, as in
				// "tap play".
				if (words.Length == 3 && float.TryParse(words[1], NumberStyles.Float, CultureInfo.InvariantCulture, out x))
				{
					Host.Tap(x, Number(words[2]));
					break;
				}
				// Takes the first enabled GUITexture of that name in scene order; the check on t
				// skips objects that have none.
				GUITexture button = Host.scene.Select(o => o.guiTexture).FirstOrDefault(t => t && t.enabled && t.gameObject.name == rest);
				if (button == null)
				{
					Console.WriteLine("no visible " + rest);
					break;
				}
				Rect r = button.GetScreenRect();
				// Taps the rect's centre: a rect at (100, 50) sized 96 by 64 is tapped at (148,
				// 82).
				Host.Tap(r.x + r.width / 2, r.y + r.height / 2);
				break;
			case "key":
				// Key names follow KeyCode and are case-sensitive; an unknown one throws and is
				// reported as unreadable.
				Host.Key((KeyCode)Enum.Parse(typeof(KeyCode), rest));
				break;
			case "wait":
				// Seconds become frames of Host.step: "wait 1" runs 50 frames, "wait 0" still runs
				// one.
				Host.Run(Number(rest));
				break;
			case "send":
				if ((go = Find(allButLast)) != null) go.SendMessage(last);
				Host.Frame();
				break;
			case "hit":
				GameObject obstacle = new GameObject("obstacle");
				if ((go = Find(rest)) != null) go.SendMessage("OnTriggerEnter", obstacle.AddComponent<Collider>());
				UnityEngine.Object.Destroy(obstacle);
				Host.Frame();
				break;
			case "move":
				// The last three words are x, y and z and the words before them the name: "move
				// Player 0 1 2" puts Player at (0, 1, 2).
				if ((go = Find(string.Join(" ", words.Skip(1).Take(words.Length - 4)))) != null)
					go.transform.position = new Vector3(Number(words[words.Length - 3]), Number(words[words.Length - 2]), Number(last));
				Host.Frame();
				break;
			case "link":
				WebViewBehavior view = Views().FirstOrDefault();
				if (view == null) Console.WriteLine("no visible web view");
				else view.LoadURL(rest);
				Host.Frame();
				break;
			case "rate":
				RateMe.Tap(rest);
				Host.Frame();
				break;
			case "load":
				Application.LoadLevel(rest);
				Host.Frame();
				break;
			case "screen":
				Console.WriteLine("scene " + Application.loadedLevelName + ", volume " + AudioListener.volume + ", timeScale " + Time.timeScale);
				foreach (GameObject o in Host.scene)
				{
					if (o.guiTexture && o.guiTexture.enabled)
						Console.WriteLine("GUITexture " + o.name + " " + o.guiTexture.GetScreenRect() + " " + (o.guiTexture.texture ? o.guiTexture.texture.name : "no texture"));
					if (o.guiText && o.guiText.enabled) Console.WriteLine("GUIText " + o.name + " \"" + o.guiText.text + "\"");
				}
				foreach (WebViewBehavior v in Views()) Console.WriteLine("web view " + v.GetType().Name + " " + v.url);
				// These are the labels drawn in the last frame's OnGUI pass, since each pass
				// clears the ones before.
				foreach (var label in Host.labels) Console.WriteLine("label \"" + label.Value + "\" " + label.Key);
				break;
			case "prefs":
				foreach (var pref in Host.prefs) Console.WriteLine(pref.Key + " = " + pref.Value);
				break;
			default:
				Console.WriteLine("unknown command: " + line);
				break;
		}
	}
}
