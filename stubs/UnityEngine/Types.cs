// Stand-in for the engine's value types and its art and sound components: blank placeholders that
// keep the values the scripts give them (nothing is drawn or heard).
using System;
using System.Collections.Generic;

namespace UnityEngine
{
	public struct Vector2
	{
		public float x, y;
		public Vector2(float x, float y) { this.x = x; this.y = y; }
		public static implicit operator Vector3(Vector2 v) { return new Vector3(v.x, v.y, 0); }
		public static implicit operator Vector2(Vector3 v) { return new Vector2(v.x, v.y); }
		public override string ToString() { return "(" + x + ", " + y + ")"; }
	}

	public struct Vector3
	{
		public float x, y, z;
		public Vector3(float x, float y, float z) { this.x = x; this.y = y; this.z = z; }
		public Vector3(float x, float y) : this(x, y, 0) { }
		public static Vector3 zero { get { return new Vector3(); } }
		public static Vector3 one { get { return new Vector3(1, 1, 1); } }
		public static Vector3 operator +(Vector3 a, Vector3 b) { return new Vector3(a.x + b.x, a.y + b.y, a.z + b.z); }
		public static Vector3 operator -(Vector3 a, Vector3 b) { return new Vector3(a.x - b.x, a.y - b.y, a.z - b.z); }
		public static Vector3 operator *(Vector3 a, float d) { return new Vector3(a.x * d, a.y * d, a.z * d); }
		public static Vector3 Lerp(Vector3 a, Vector3 b, float t) { t = Mathf.Clamp01(t); return a + (b - a) * t; }
		public override string ToString() { return "(" + x + ", " + y + ", " + z + ")"; }
	}

	public struct Quaternion { public float x, y, z, w; }

	public struct Color
	{
		public float r, g, b, a;
		public Color(float r, float g, float b, float a = 1f) { this.r = r; this.g = g; this.b = b; this.a = a; }
		public static Color white { get { return new Color(1, 1, 1, 1); } }
		public static Color yellow { get { return new Color(1, 0.92156863f, 0.015686275f, 1); } }
		public static Color black { get { return new Color(0, 0, 0, 1); } }
		public override string ToString() { return string.Format("RGBA({0:F3}, {1:F3}, {2:F3}, {3:F3})", r, g, b, a); }
	}

	public struct Rect
	{
		public float x, y, width, height;
		public Rect(float x, float y, float width, float height) { this.x = x; this.y = y; this.width = width; this.height = height; }
	}

	public class Texture : Object { public int width, height; }

	/// <summary>A blank image; a downloaded one keeps its bytes.</summary>
	public class Texture2D : Texture
	{
		public byte[] bytes = new byte[0];
		public Texture2D() { }
		public Texture2D(int width, int height) { this.width = width; this.height = height; }
	}

	public class Sprite : Object { }
	public class AudioClip : Object { }

	public class Material : Object { public Texture mainTexture; public Color color = Color.white; }

	public class Renderer : Component
	{
		public bool enabled = true;
		public Material material = new Material();
	}

	public class SpriteRenderer : Renderer
	{
		public Sprite sprite;
		public Color color = Color.white;
	}

	public class TrailRenderer : Renderer { public float time; }

	public class Collider : Component { public bool enabled = true; public bool isTrigger = true; }

	/// <summary>Keeps the parameters it is given; no animation is played.</summary>
	public class Animator : Behaviour
	{
		readonly Dictionary<string, object> parameters = new Dictionary<string, object>();
		public void SetInteger(string name, int value) { parameters[name] = value; }
		public int GetInteger(string name) { return parameters.TryGetValue(name, out var v) && v is int i ? i : 0; }
		public void SetBool(string name, bool value) { parameters[name] = value; }
		public bool GetBool(string name) { return parameters.TryGetValue(name, out var v) && v is bool b && b; }
		public void SetFloat(string name, float value) { parameters[name] = value; }
		public float GetFloat(string name) { return parameters.TryGetValue(name, out var v) && v is float f ? f : 0f; }
		/// <summary>
		/// The trigger stays true here; Unity clears a trigger once a transition consumes it.
		/// </summary>
		public void SetTrigger(string name) { parameters[name] = true; }
		public float speed = 1f;
	}

	/// <summary>Remembers the clip it was last asked to play.</summary>
	public class Animation : Behaviour
	{
		public string lastPlayed;
		public bool Play(string clip) { lastPlayed = clip; return true; }
		/// <summary>
		/// Always true here, even with no clip; Unity returns false when nothing can be played.
		/// </summary>
		public bool Play() { return true; }
		public void Stop() { }
	}

	/// <summary>Remembers what it is asked to play; nothing is heard.</summary>
	public class AudioSource : Behaviour
	{
		public AudioClip clip;
		public float volume = 1f;
		public bool loop;
		public bool mute;
		public bool isPlaying { get; private set; }
		public AudioClip lastOneShot;
		/// <summary>
		/// isPlaying stays true until Stop; in Unity it turns false when a non-looping clip ends.
		/// </summary>
		public void Play() { isPlaying = true; }
		public void Stop() { isPlaying = false; }
		public void PlayOneShot(AudioClip clip) { lastOneShot = clip; }
	}

	public class Camera : Behaviour
	{
		/// <summary>
		/// A new camera on each call, with no game object; Unity returns the camera tagged
		/// MainCamera.
		/// </summary>
		public static Camera main { get { return new Camera(); } }
		public float aspect { get { return (float)Screen.width / Screen.height; } }
	}

	public static class GUI
	{
		public static void Label(Rect position, string text) { }
	}
}

namespace UnityEngine.UI
{
	// Nothing of the engine's UI namespace is called; two scripts only name it in a using directive.
	internal static class NamespaceMarker { }
}
