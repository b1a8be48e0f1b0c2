// Stand-in for the Unity engine's built-in components and assets that the game's scripts use
// (GUITexture, GUIText, textures, renderer, audio, animation, collider, meshes, GUI labels).
using System.Collections.Generic;

namespace UnityEngine
{
	public class GUITexture : Behaviour
	{
		public Texture texture;
		public Rect pixelInset;

		/// <summary>The viewport position in pixels plus the inset; scale is not applied.</summary>
		public Rect GetScreenRect()
		{
			Vector3 p = transform.position;
			return new Rect(p.x * Screen.width + pixelInset.x, p.y * Screen.height + pixelInset.y, pixelInset.width, pixelInset.height);
		}
	}

	public class GUIText : Behaviour
	{
		public string text = "";
		public int fontSize;
	}

	public class Texture : Object { }

	public class Texture2D : Texture { }

	public class Material : Object
	{
		public Vector2 mainTextureOffset;
	}

	public class Renderer : Component
	{
		public Material material = new Material();
	}

	public class SkinnedMeshRenderer : Renderer { }

	public class MeshFilter : Component { }

	public class Collider : Component { }

	public class AudioClip : Object { }

	public class AudioSource : Behaviour
	{
		public AudioClip clip;
		public bool isPlaying;
		public void Play() { isPlaying = true; }
	}

	public static class AudioListener
	{
		public static float volume = 1;
	}

	public class Animation : Behaviour
	{
		public bool isPlaying;
		public void Play() { isPlaying = true; }
	}

	public class GUISkin : Object { }

	/// <summary>Labels are kept until the next frame's OnGUI pass starts.</summary>
	public static class GUI
	{
		public static GUISkin skin;
		internal static readonly List<KeyValuePair<Rect, string>> drawn = new List<KeyValuePair<Rect, string>>();
		public static void Label(Rect position, string text) { drawn.Add(new KeyValuePair<Rect, string>(position, text)); }
	}
}
