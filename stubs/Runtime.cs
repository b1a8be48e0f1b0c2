// Stand-in for the Unity engine's services that the game's scripts call: Input, Time, Screen,
// Application, PlayerPrefs (kept in a file), Resources, Debug, WWW, and the Android bridge.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net.Http;

namespace UnityEngine
{
	public enum KeyCode { Escape = 27 }

	/// <summary>The host sets the touch and key state for one frame.</summary>
	public static class Input
	{
		internal static bool down, up;
		internal static KeyCode? key;
		public static Vector3 mousePosition { get; internal set; }
		public static bool GetMouseButtonDown(int button) { return button == 0 && down; }
		public static bool GetMouseButtonUp(int button) { return button == 0 && up; }
		public static bool GetKeyDown(KeyCode k) { return key == k; }
	}

	public static class Time
	{
		public static float timeScale = 1;
		public static float time { get { return (float)Host.now; } }
		public static float deltaTime { get { return Host.step * timeScale; } }
	}

	public static class SleepTimeout
	{
		public const int NeverSleep = -1;
	}

	public static class Screen
	{
		public static int width = 1280, height = 800, sleepTimeout;
	}

	public static class Application
	{
		public static int loadedLevel { get; internal set; }
		public static string loadedLevelName { get; internal set; }

		/// <summary>The scene is built at the end of the frame.</summary>
		public static void LoadLevel(string name) { Host.next = name; }
		public static void LoadLevel(int index) { LoadLevel(Host.names[index]); }

		/// <summary>The device would open the URL; here it is printed and kept.</summary>
		public static void OpenURL(string url)
		{
			Host.urls.Add(url);
			Host.Print("OpenURL " + url);
		}

		public static void Quit()
		{
			Host.quit = true;
			Host.Print("Quit");
		}
	}

	/// <summary>Kept in a file in the program's folder, so values survive a restart.</summary>
	public static class PlayerPrefs
	{
		static readonly string file = Path.Combine(AppContext.BaseDirectory, "PlayerPrefs.txt");
		internal static readonly Dictionary<string, object> values = File.Exists(file)
			? File.ReadAllLines(file).Select(l => l.Split('\t')).ToDictionary(p => p[0], p => p[1] == "i" ? (object)int.Parse(p[2]) : p[2])
			: new Dictionary<string, object>();

		public static bool HasKey(string key) { return values.ContainsKey(key); }
		public static int GetInt(string key, int defaultValue = 0) { object v; return values.TryGetValue(key, out v) && v is int ? (int)v : defaultValue; }
		public static string GetString(string key) { object v; return values.TryGetValue(key, out v) ? v as string ?? "" : ""; }
		public static void SetInt(string key, int value) { Set(key, value); }
		public static void SetString(string key, string value) { Set(key, value); }

		public static void DeleteAll()
		{
			values.Clear();
			File.Delete(file);
		}

		static void Set(string key, object value)
		{
			values[key] = value;
			File.WriteAllLines(file, values.Select(p => p.Key + "\t" + (p.Value is int ? "i" : "s") + "\t" + p.Value));
		}
	}

	public static class Resources
	{
		/// <summary>The assets that the host registered, else null.</summary>
		public static Object Load(string path) { Object o; return Host.assets.TryGetValue(path, out o) ? o : null; }
	}

	public static class Debug
	{
		public static void Log(object message) { Host.Print(message == null ? "Null" : message.ToString()); }
		public static void LogError(object message) { Host.Print("Error: " + message); }
	}

	/// <summary>Reads an http(s) URL, a file:// URL or a path, relative ones from the program's folder.</summary>
	public class WWW
	{
		static readonly HttpClient client = new HttpClient();
		public readonly string error, text = "";
		readonly string url;

		public WWW(string url)
		{
			this.url = url;
			try
			{
				byte[] bytes = url.StartsWith("http") ? client.GetByteArrayAsync(url).Result
					: File.ReadAllBytes(url.StartsWith("file:") ? new Uri(url).LocalPath : Path.Combine(AppContext.BaseDirectory, url));
				text = System.Text.Encoding.UTF8.GetString(bytes);
			}
			catch (Exception e)
			{
				error = e.GetBaseException().Message;
			}
		}

		public Texture2D texture { get { return new Texture2D { name = Path.GetFileNameWithoutExtension(url) }; } }
	}

	/// <summary>There is no Android here: calls are printed.</summary>
	public class AndroidJavaObject
	{
		readonly string className;
		public AndroidJavaObject(string className) { this.className = className; }
		public void Call(string methodName, params object[] args) { Host.Print(className + "." + methodName + "(" + string.Join(", ", args) + ")"); }
		public void CallStatic(string methodName, params object[] args) { Call(methodName, args); }
	}

	public class AndroidJavaClass : AndroidJavaObject
	{
		public AndroidJavaClass(string className) : base(className) { }
	}
}
