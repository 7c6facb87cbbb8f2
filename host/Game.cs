// The start: stands in for the Unity player. It loads the levels that Scenes builds, runs the frame
// loop and turns typed commands into the player's touches, keys and clicks.
using System;
using System.Globalization;
using System.Linq;
using System.Reflection;
using UnityEngine;
using Object = UnityEngine.Object;

namespace Host
{
	public static class Game
	{
		/// <summary>
		/// Each command that acts on the game runs this many frames afterwards so the scripts can
		/// react; wait, screen and inspect do not.
		/// </summary>
		const int FramesPerCommand = 20;
		/// <summary>
		/// Point of a touch kept down by "hold". While it is set, Frames feeds a Stationary touch
		/// there before every frame, until "release" clears it.
		/// </summary>
		static Vector2? held;

		/// <summary>
		/// The level list and the builder are set before the first Load(0), and index 0 of that
		/// list is the menu. One frame then runs so the menu is up before any command is read.
		/// </summary>
		public static void Start(int width, int height)
		{
			Screen.SetResolution(width, height, true);
			PlayerLoop.levels = new[] { "menu", "scene 2", "house (intro)", "house (child)", "house (girl)" };
			PlayerLoop.build = Scenes.Build;
			held = null;
			PlayerLoop.Load(0);
			Frames(1);
		}

		public static void Frames(int count)
		{
			// Stops early once PlayerLoop.quit is set, so a long wait ends at the frame that
			// quits.
			for (int i = 0; i < count && !PlayerLoop.quit; i++)
			{
				if (held != null) PlayerLoop.SetTouches(new Touch(held.Value, TouchPhase.Stationary, 1));
				PlayerLoop.Frame();
			}
		}

		static void Say(string line) => PlayerLoop.Log(line);

		// One typed command; # starts a comment.
		public static void Run(string line)
		{
			// For "tap  diary # look", the text before '#' is trimmed and split into at most two
			// parts, "tap" and "diary". The second part keeps the whole rest of the line, such as
			// "Caption setMessage chest" for send. A blank or comment-only line leaves no words
			// and does nothing.
			string[] words = line.Split('#')[0].Trim().Split(' ', 2, StringSplitOptions.RemoveEmptyEntries);
			if (words.Length == 0) return;
			string rest = words.Length > 1 ? words[1].Trim() : "";
			switch (words[0])
			{
				case "tap": Touches(rest, TouchPhase.Began, TouchPhase.Ended); break;
				// The second Began raises the tap count to 2, so the last Ended touch carries
				// tapCount 2, which is what ThirdPersonCollisions reads as a double tap.
				case "doubletap": Touches(rest, TouchPhase.Began, TouchPhase.Ended, TouchPhase.Began, TouchPhase.Ended); break;
				case "drag": Touches(rest, TouchPhase.Began, TouchPhase.Moved, TouchPhase.Ended); break;
				case "hold":
					held = PointOf(rest);
					// The Began touch gets its own frame. The following frames see the Stationary
					// touch that Frames adds while held is set.
					if (held != null) { PlayerLoop.SetTouches(new Touch(held.Value, TouchPhase.Began, 1)); PlayerLoop.Frame(); Frames(FramesPerCommand); }
					break;
				case "release":
					// A frame runs even when nothing was held, so release always advances the
					// game.
					if (held != null) PlayerLoop.SetTouches(new Touch(held.Value, TouchPhase.Ended, 1));
					held = null;
					PlayerLoop.Frame();
					Frames(FramesPerCommand);
					break;
				case "key":
					if (Enum.TryParse(rest, out KeyCode key)) { PlayerLoop.PressKey(key); Frames(FramesPerCommand); }
					else Say("[host] unknown key: " + rest);
					break;
				case "axis":
					string[] axis = rest.Split(' ');
					// Takes an axis name and an invariant-culture value, as in "axis Horizontal
					// 0.5"; a line with no value throws.
					PlayerLoop.SetAxis(axis[0], float.Parse(axis[1], CultureInfo.InvariantCulture));
					Frames(FramesPerCommand);
					break;
				case "click":
					PlayerLoop.click = rest;
					Frames(1);
					// The label is left set for one frame. If it is still set after that frame, no
					// button took the click.
					if (PlayerLoop.click != null) Say("[host] no button " + rest + " on the screen");
					PlayerLoop.click = null;
					Frames(FramesPerCommand);
					break;
				case "send":
					string[] parts = rest.Split(' ', 3);
					GameObject target = Lookup(parts[0]);
					// The object name cannot contain spaces. An optional third part is passed
					// whole as the single string argument.
					if (target != null && parts.Length > 1) target.SendMessage(parts[1], parts.Length > 2 ? parts[2] : null);
					Frames(FramesPerCommand);
					break;
				// Converts seconds at 30 frames each: "wait 1.5" gives Math.Round(45) = 45 frames.
				case "wait": Frames((int)Math.Round(float.Parse(rest, CultureInfo.InvariantCulture) * 30)); break;
				case "screen": ShowScreen(); break;
				case "inspect": Inspect(rest); break;
				default: Say("[host] unknown command: " + words[0]); break;
			}
		}

		static void Touches(string name, params TouchPhase[] phases)
		{
			Vector2? point = PointOf(name);
			if (point == null) return;
			// Counts the Began phases seen so far, so each touch carries the tap number it belongs
			// to. Each phase gets its own frame at the same point.
			int taps = 0;
			foreach (TouchPhase phase in phases)
			{
				if (phase == TouchPhase.Began) taps++;
				PlayerLoop.SetTouches(new Touch(point.Value, phase, taps));
				PlayerLoop.Frame();
			}
			Frames(FramesPerCommand);
		}

		static GameObject Lookup(string name)
		{
			// Falls back to an exact-name scan of PlayerLoop.objects when GameObject.Find returns
			// nothing.
			GameObject found = GameObject.Find(name) ?? PlayerLoop.objects.FirstOrDefault(g => g.name == name);
			if (found == null) Say("[host] no object named " + name);
			return found;
		}

		// A GUITexture's inset centre, or a scene object's point through the rendering camera.
		static Vector2? PointOf(string name)
		{
			GameObject target = Lookup(name);
			if (target == null) return null;
			GUITexture texture = target.GetComponent<GUITexture>();
			if (texture != null)
			{
				Rect r = texture.ScreenRect;
				// Centre of the texture's screen rectangle: x plus half the width, y plus half the
				// height.
				return new Vector2(r.x + r.width / 2, r.y + r.height / 2);
			}
			Camera camera = Rendering();
			if (camera == null) { Say("[host] no camera is rendering"); return null; }
			Vector3 point = camera.WorldToScreenPoint(target.transform.position);
			// The point counts only when it lies in front of the camera (z > 0) and inside the
			// screen; otherwise no touch is sent.
			if (point.z > 0 && point.x >= 0 && point.x < Screen.width && point.y >= 0 && point.y < Screen.height) return point;
			Say("[host] " + name + " is not on the screen");
			return null;
		}

		/// <summary>
		/// Takes the last active object in PlayerLoop.objects that has an enabled Camera. An
		/// enabled cutscene or menu camera later in the list therefore wins over Main Camera.
		/// </summary>
		static Camera Rendering() => PlayerLoop.objects.Where(g => g.active)
			.Select(g => g.GetComponent<Camera>()).LastOrDefault(c => c != null && c.enabled);

		static void ShowScreen()
		{
			Say("[screen] camera: " + (Rendering()?.name ?? "none"));
			foreach (GameObject g in PlayerLoop.objects.Where(g => g.active))
			{
				GUIText text = g.GetComponent<GUIText>();
				if (text != null && text.enabled && text.text != "") Say($"[screen] text {g.name}: {text.text.Replace("\n", " ")}");
				GUITexture texture = g.GetComponent<GUITexture>();
				if (texture != null && texture.enabled) Say($"[screen] texture {g.name}: {texture.texture?.name ?? "none"} alpha {texture.color.a:0.##}");
				if (g.GetComponent<AudioSource>()?.isPlaying == true) Say($"[screen] sound {g.name} playing");
			}
			foreach (string drawn in PlayerLoop.gui) Say("[screen] gui " + drawn.Replace("\n", " "));
		}

		static void Inspect(string name)
		{
			GameObject g = Lookup(name);
			if (g == null) return;
			Say($"[inspect] {g.name}: active {g.active}, position {g.transform.position}, rotation {g.transform.rotation}, tag {g.tag}");
			foreach (Component c in g.components)
			{
				var fields = c.GetType().GetFields(BindingFlags.Public | BindingFlags.Instance)
					.Select(f => f.Name + " " + Show(f.GetValue(c)));
				// Behaviours also show their enabled flag first, since it is not among the public
				// fields listed by reflection.
				if (c is Behaviour b) fields = fields.Prepend("enabled " + b.enabled);
				Say($"[inspect]   {c.GetType().Name}: {string.Join(", ", fields)}");
			}
		}

		/// <summary>
		/// Unity objects show by name and fall to "None" when their bool conversion is false.
		/// Arrays show only their length, and styles show only their font.
		/// </summary>
		static string Show(object value) => value switch
		{
			null => "None",
			Object o => o ? o.name : "None",
			Array a => $"[{a.Length}]",
			GUIStyle s => "font " + Show(s.font),
			_ => value.ToString(),
		};
	}
}
