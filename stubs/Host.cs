// Host side of the engine stand-in (not Unity API): what Unity itself would do around the game's
// scripts. The example and the tests register scenes and assets, load a scene, run frames, touch
// the screen, press keys and read back the log, opened URLs and drawn labels.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
	public static class Host
	{
		/// <summary>Game seconds per frame at timeScale 1.</summary>
		public const float step = 0.02f;
		const BindingFlags any = BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic;

		internal static readonly List<GameObject> objects = new List<GameObject>();
		internal static readonly List<string> names = new List<string>();
		static readonly Dictionary<string, Action> builders = new Dictionary<string, Action>();
		internal static readonly Dictionary<string, Object> assets = new Dictionary<string, Object>();
		internal static readonly List<Routine> routines = new List<Routine>();
		internal static readonly List<Object> dying = new List<Object>();
		static readonly List<Action> answers = new List<Action>();
		public static readonly List<string> log = new List<string>();
		public static readonly List<string> urls = new List<string>();
		static readonly Dictionary<FieldInfo, object> initial = new Dictionary<FieldInfo, object>();
		internal static double now;
		internal static int frame;
		internal static string next;
		internal static bool building;
		public static bool quit;

		internal class Routine
		{
			public MonoBehaviour owner;
			public IEnumerator steps;
			public string method;
			public int frame;
			public double due;
		}

		/// <summary>Scenes are numbered in the order they are registered.</summary>
		public static void Scene(string name, Action build)
		{
			if (!builders.ContainsKey(name)) names.Add(name);
			builders[name] = build;
		}

		/// <summary>An asset for Resources.Load and prefab fields: not part of any scene.</summary>
		public static T Asset<T>(T asset) where T : Object
		{
			assets[asset.name] = asset;
			GameObject go = asset as GameObject;
			if (go != null) foreach (Transform t in go.GetComponentsInChildren<Transform>()) objects.Remove(t.gameObject);
			return asset;
		}

		public static IEnumerable<GameObject> scene { get { return objects.Where(o => o.activeInHierarchy); } }
		public static IEnumerable<KeyValuePair<Rect, string>> labels { get { return GUI.drawn; } }
		public static IDictionary<string, object> prefs { get { return PlayerPrefs.values; } }

		public static void Print(string line)
		{
			Console.WriteLine(line);
			log.Add(line);
		}

		/// <summary>Starts clean: no objects, no PlayerPrefs, and every static of the engine, the plug-ins and the given assemblies back at its first value.</summary>
		public static void Reset(params Assembly[] scripts)
		{
			foreach (Assembly a in scripts.Concat(new[] { typeof(Host).Assembly }))
				foreach (Type t in a.GetTypes().Where(t => !t.IsGenericTypeDefinition))
					foreach (FieldInfo f in t.GetFields(BindingFlags.Static | BindingFlags.Public | BindingFlags.NonPublic).Where(f => !f.IsLiteral && !f.IsInitOnly))
					{
						object first;
						if (!initial.TryGetValue(f, out first)) initial[f] = first = Copy(f.GetValue(null));
						f.SetValue(null, Copy(first));
					}
			foreach (IList list in new IList[] { objects, routines, dying, answers, log, urls, GUI.drawn }) list.Clear();
			PlayerPrefs.DeleteAll();
		}

		static object Copy(object value) { Array a = value as Array; return a == null ? value : a.Clone(); }

		/// <summary>Destroys all but the objects kept with DontDestroyOnLoad, builds the scene, then sends OnLevelWasLoaded.</summary>
		public static void Load(string name)
		{
			foreach (GameObject o in objects.ToArray()) if (o.transform.parent == null && !o.keep) Kill(o);
			Application.loadedLevelName = name;
			Application.loadedLevel = names.IndexOf(name);
			Action build;
			Batch(builders.TryGetValue(name, out build) ? build : delegate { });
			foreach (MonoBehaviour b in Behaviours()) Call(b, "OnLevelWasLoaded", Application.loadedLevel);
		}

		public static void Frame()
		{
			Action[] due = answers.ToArray();
			answers.Clear();
			foreach (Action a in due) a();
			WakeAll();
			foreach (MonoBehaviour b in Behaviours()) if (Runs(b) && !b.started) { b.started = true; Call(b, "Start"); }
			foreach (string phase in new[] { "FixedUpdate", "Update" })
				foreach (MonoBehaviour b in Behaviours()) if (Runs(b) && b.started) Call(b, phase);
			foreach (Routine r in routines.ToArray())
			{
				if (frame < r.frame || now + 1e-4 < r.due) continue;
				routines.Remove(r);
				if (!r.owner) continue;
				if (r.method != null) Call(r.owner, r.method);
				else if (r.owner.gameObject.activeInHierarchy) Resume(r);
			}
			GUI.drawn.Clear();
			foreach (MonoBehaviour b in Behaviours()) if (Runs(b) && b.started) Call(b, "OnGUI");
			foreach (Object o in dying.ToArray()) Kill(o);
			dying.Clear();
			if (next != null)
			{
				string name = next;
				next = null;
				Load(name);
			}
			now += step * Time.timeScale;
			frame++;
		}

		/// <summary>Runs frames for the given seconds of real time, also while timeScale is 0.</summary>
		public static void Run(float seconds)
		{
			int frames = Math.Max(1, (int)Math.Round(seconds / step));
			for (int i = 0; i < frames; i++) Frame();
		}

		/// <summary>A touch and release at a point in pixels from the bottom left: the press frame, then the release frame.</summary>
		public static void Tap(float x, float y)
		{
			Input.mousePosition = new Vector3(x, y, 0);
			Input.down = true;
			Frame();
			Input.down = false;
			Input.up = true;
			Frame();
			Input.up = false;
		}

		public static void Key(KeyCode key)
		{
			Input.key = key;
			Frame();
			Input.key = null;
		}

		/// <summary>A plug-in's answer, handed over at the start of the next frame.</summary>
		internal static void Later(Action answer) { answers.Add(answer); }

		internal static MethodInfo Method(object target, string name) { return target.GetType().GetMethod(name, any); }

		/// <summary>Calls the method if the script has it; an exception is logged, as the engine does.</summary>
		internal static object Call(object target, string name, object arg = null)
		{
			MethodInfo m = Method(target, name);
			try
			{
				return m == null ? null : m.Invoke(target, m.GetParameters().Length == 0 ? null : new[] { arg });
			}
			catch (TargetInvocationException e)
			{
				Debug.LogError(e.InnerException);
				return null;
			}
		}

		internal static void Resume(Routine r)
		{
			bool more;
			try
			{
				more = r.steps.MoveNext();
			}
			catch (Exception e)
			{
				Debug.LogError(e);
				return;
			}
			if (!more) return;
			WaitForSeconds wait = r.steps.Current as WaitForSeconds;
			r.frame = frame + 1;
			r.due = now + (wait == null ? 0 : wait.seconds);
			routines.Add(r);
		}

		static List<MonoBehaviour> Behaviours() { return objects.Where(o => o.activeInHierarchy).SelectMany(o => o.components.OfType<MonoBehaviour>()).ToList(); }

		static bool Runs(MonoBehaviour b) { return b && b.enabled && b.gameObject.activeInHierarchy; }

		internal static void Wake(MonoBehaviour b)
		{
			b.awoken = true;
			Call(b, "Awake");
		}

		static void WakeAll()
		{
			foreach (MonoBehaviour b in Behaviours()) if (!b.awoken && b) Wake(b);
		}

		internal static void Disabled(MonoBehaviour b)
		{
			if (b.awoken && b.enabled && b.gameObject.activeInHierarchy) Call(b, "OnDisable");
		}

		/// <summary>Behaviours added inside the batch wake after it, once all of it stands.</summary>
		static void Batch(Action build)
		{
			bool was = building;
			building = true;
			try
			{
				build();
			}
			finally
			{
				building = was;
			}
			if (!was) WakeAll();
		}

		static void Kill(Object o)
		{
			if (!o) return;
			Component c = o as Component;
			if (c != null)
			{
				if (c is MonoBehaviour) Disabled((MonoBehaviour)c);
				c.destroyed = true;
				c.go.components.Remove(c);
				return;
			}
			GameObject g = (GameObject)o;
			foreach (Transform child in g.transform.children.ToArray()) Kill(child.gameObject);
			foreach (MonoBehaviour b in g.components.OfType<MonoBehaviour>()) Disabled(b);
			foreach (Component k in g.components) k.destroyed = true;
			g.destroyed = true;
			g.transform.parent = null;
			objects.Remove(g);
		}

		/// <summary>Clones the object, its children and its components' fields; references inside the copied tree point at the copies.</summary>
		internal static GameObject Clone(GameObject original)
		{
			Dictionary<object, object> map = new Dictionary<object, object>();
			GameObject copy = null;
			Batch(delegate
			{
				copy = Shell(original, map, null);
				foreach (KeyValuePair<object, object> p in map)
				{
					Component from = p.Key as Component;
					if (from == null || from is Transform) continue;
					for (Type t = from.GetType(); t != typeof(MonoBehaviour) && t != typeof(Component); t = t.BaseType)
						foreach (FieldInfo f in t.GetFields(any | BindingFlags.DeclaredOnly))
						{
							object v = f.GetValue(from), mapped;
							f.SetValue(p.Value, v != null && map.TryGetValue(v, out mapped) ? mapped : v);
						}
				}
			});
			copy.name = original.name + "(Clone)";
			return copy;
		}

		static GameObject Shell(GameObject original, Dictionary<object, object> map, Transform parent)
		{
			GameObject go = new GameObject(original.name) { tag = original.tag };
			Transform from = original.transform, to = go.transform;
			to.parent = parent;
			to.localPosition = from.localPosition;
			to.localRotation = from.localRotation;
			to.localScale = from.localScale;
			go.SetActive(original.activeSelf);
			map[original] = go;
			map[from] = to;
			foreach (Component c in original.components.Where(c => !(c is Transform)))
				map[c] = go.Add((Component)Activator.CreateInstance(c.GetType(), true));
			foreach (Transform child in from.children) Shell(child.gameObject, map, to);
			return go;
		}
	}
}
