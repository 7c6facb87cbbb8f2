// Stand-in for the Unity engine (UnityEngine.dll): cameras, physics, GUI, input, time, screen,
// application, saved preferences, animation, audio and the small services the scripts call.
// Written from what the game's scripts call; it is not the engine's own code.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;

namespace UnityEngine
{
	public class Camera : Behaviour
	{
		public static Camera main => PlayerLoop.scene.Where(g => g.active && !g.destroyed && g.tag == "MainCamera")
			.Select(g => g.GetComponent<Camera>()).FirstOrDefault(c => c != null && c.enabled);

		// One plain projection, 100 pixels a unit, screen origin bottom left.
		public Ray ScreenPointToRay(Vector3 point) => new Ray(
			transform.position + transform.right * ((point.x - Screen.width / 2f) / 100) + transform.up * ((point.y - Screen.height / 2f) / 100),
			transform.forward);

		/// <summary>
		/// Maps a world point back through ScreenPointToRay's projection, 100 pixels a unit with no
		/// perspective, and gives its distance along forward as z; Unity's camera uses its field of
		/// view, so points farther away do not shrink here.
		/// </summary>
		public Vector3 WorldToScreenPoint(Vector3 point)
		{
			Vector3 d = point - transform.position;
			return new Vector3(Vector3.Dot(d, transform.right) * 100 + Screen.width / 2f, Vector3.Dot(d, transform.up) * 100 + Screen.height / 2f, Vector3.Dot(d, transform.forward));
		}
	}

	// A sphere of radius around its object.
	public class Collider : Component
	{
		public float radius = 0.5f;
	}

	public static class Physics
	{
		// Layers only keep bodies from colliding, and no bodies move here; rays hit every layer.
		public static void IgnoreLayerCollision(int layer1, int layer2, bool ignore) { }

		public static bool Raycast(Ray ray, out RaycastHit hitInfo, float distance)
		{
			hitInfo = default(RaycastHit);
			hitInfo.distance = float.MaxValue;
			foreach (GameObject g in PlayerLoop.scene.Where(g => g.active && !g.destroyed))
			{
				Collider c = g.GetComponent<Collider>();
				if (c == null) continue;
				Vector3 toCentre = g.transform.position - ray.origin;
				float along = Vector3.Dot(toCentre, ray.direction);
				float miss = Vector3.Dot(toCentre, toCentre) - along * along;
				if (miss > c.radius * c.radius) continue;
				float enter = along - (float)Math.Sqrt(c.radius * c.radius - miss);
				if (enter < 0 || enter > distance || enter >= hitInfo.distance) continue;
				hitInfo.collider = c;
				hitInfo.distance = enter;
			}
			return hitInfo.collider != null;
		}
	}

	public class GUIText : Behaviour
	{
		public string text = "";
		public Font font;
		public Material material = new Material();
	}

	public class GUITexture : Behaviour
	{
		public Texture texture;
		public Color color = Color.white;
		public Rect pixelInset;

		// The inset placed at the object's viewport position.
		internal Rect ScreenRect => new Rect(transform.position.x * Screen.width + pixelInset.x, transform.position.y * Screen.height + pixelInset.y, pixelInset.width, pixelInset.height);

		public bool HitTest(Vector3 screenPosition, Camera camera) => ScreenRect.Contains(screenPosition);
	}

	// Each call is recorded for the screen; a button is true in the frame where the player clicks its label.
	public static class GUI
	{
		public static Color color = Color.white;
		public static GUISkin skin;

		public static void DrawTexture(Rect position, Texture image) =>
			PlayerLoop.drawn.Add($"texture {image?.name ?? "none"} alpha {color.a:0.##}");

		public static void Box(Rect position, string text) => Box(position, text, null);
		public static void Box(Rect position, string text, GUIStyle style) => PlayerLoop.drawn.Add("box: " + text);
		public static bool Button(Rect position, string text) => PlayerLoop.Button(text);
	}

	public static class GUILayout
	{
		/// <summary>
		/// Empty here, so the area does not place the layout buttons as Unity does; only their
		/// labels are recorded.
		/// </summary>
		public static void BeginArea(Rect screenRect) { }
		public static void EndArea() { }
		public static bool Button(string text) => PlayerLoop.Button(text);
	}

	public static class Input
	{
		internal static Touch[] touches = new Touch[0];
		internal static readonly Dictionary<string, float> axes = new Dictionary<string, float>();
		internal static readonly HashSet<KeyCode> keysUp = new HashSet<KeyCode>();

		public static int touchCount => touches.Length;
		public static Touch GetTouch(int index) => touches[index];
		public static float GetAxis(string axisName) => axes.TryGetValue(axisName, out float v) ? v : 0;
		public static bool GetKeyUp(KeyCode key) => keysUp.Contains(key);
		/// <summary>
		/// Taken from the first touch, or zero when there is none; Unity reads the mouse pointer.
		/// </summary>
		public static Vector3 mousePosition => touches.Length > 0 ? (Vector3)touches[0].position : Vector3.zero;
	}

	public static class Time
	{
		public static float time { get; internal set; }
		/// <summary>
		/// Fixed at one thirtieth of a second to match the loop's frame step; in Unity it varies
		/// with each frame.
		/// </summary>
		public static float deltaTime => 1f / 30;
	}

	public static class Screen
	{
		public static int width { get; private set; } = 1280;
		public static int height { get; private set; } = 720;
		public static bool showCursor = true;
		public static void SetResolution(int width, int height, bool fullscreen) { Screen.width = width; Screen.height = height; }
	}

	public static class Application
	{
		/// <summary>
		/// Starts at 30 here, where Unity starts at -1, and setting it changes nothing.
		/// </summary>
		public static int targetFrameRate = 30;
		public static int loadedLevel { get; internal set; }
		public static string loadedLevelName => PlayerLoop.levels[loadedLevel];
		public static void LoadLevel(int index) => PlayerLoop.nextLevel = index;
		public static void LoadLevel(string name) => PlayerLoop.nextLevel = Array.IndexOf(PlayerLoop.levels, name);
		public static void Quit() { PlayerLoop.Log("[quit]"); PlayerLoop.quit = true; }
	}

	// Kept in a text file, key=value a line, at the path in PLAYERPREFS (or PlayerPrefs.txt here).
	public static class PlayerPrefs
	{
		static string loadedFrom;
		static readonly Dictionary<string, int> values = new Dictionary<string, int>();

		static Dictionary<string, int> Values
		{
			get
			{
				string path = Environment.GetEnvironmentVariable("PLAYERPREFS") ?? "PlayerPrefs.txt";
				if (path != loadedFrom)
				{
					loadedFrom = path;
					values.Clear();
					if (File.Exists(path))
						foreach (string[] pair in File.ReadAllLines(path).Select(l => l.Split('=')).Where(p => p.Length == 2))
							values[pair[0]] = int.Parse(pair[1]);
				}
				return values;
			}
		}

		public static int GetInt(string key) => Values.TryGetValue(key, out int v) ? v : 0;
		public static bool HasKey(string key) => Values.ContainsKey(key);

		/// <summary>
		/// Rewrites the whole file on every call; Unity keeps changes until PlayerPrefs.Save or
		/// quitting.
		/// </summary>
		public static void SetInt(string key, int value)
		{
			Values[key] = value;
			File.WriteAllLines(loadedFrom, values.Select(p => p.Key + "=" + p.Value));
		}
	}

	public class AnimationState { public float speed = 1; }

	public class Animation : Behaviour
	{
		readonly Dictionary<string, AnimationState> states = new Dictionary<string, AnimationState>();
		/// <summary>
		/// Any name gives a state, made on first use; Unity gives null for a clip the animation
		/// does not have.
		/// </summary>
		public AnimationState this[string clip] => states.TryGetValue(clip, out var s) ? s : states[clip] = new AnimationState();
		string playing;

		// Playing the clip that already plays goes on with it.
		public bool Play(string clip)
		{
			if (clip != playing) PlayerLoop.Log($"[anim] {name} plays {clip}");
			playing = clip;
			return true;
		}

		public void Stop() => playing = null;
	}

	public class AudioSource : Behaviour
	{
		public float volume = 1;
		public bool isPlaying { get; private set; }
		public void PlayOneShot(AudioClip clip) => PlayerLoop.Log($"[sound] {clip?.name} ({name})");
		public void Play() => isPlaying = true;
		public void Stop() => isPlaying = false;
	}

	public class Light : Behaviour { public float intensity = 1; }

	public class ParticleEmitter : Component
	{
		public Particle[] particles = new Particle[0];
		public int particleCount => particles.Length;
	}

	public static class Random
	{
		static readonly System.Random source = new System.Random();
		public static int Range(int min, int max) => source.Next(min, max);
		public static float Range(float min, float max) => min + (float)source.NextDouble() * (max - min);
	}

	public static class Mathf
	{
		public static float Lerp(float a, float b, float t) => a + (b - a) * Math.Clamp(t, 0, 1);
	}

	public static class QualitySettings
	{
		public static void SetQualityLevel(int index, bool applyExpensiveChanges) => PlayerLoop.Log($"[quality] level {index}");
	}

	public static class SystemInfo
	{
		public static int processorCount => Environment.ProcessorCount;
	}

	public static class Debug
	{
		public static void Log(object message) => PlayerLoop.Log("[log] " + message);
	}
}
