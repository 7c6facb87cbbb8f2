// Stand-in for the Unity engine's player loop: levels, frames of 1/30 s, script messages called by
// name, coroutines, and Destroy and LoadLevel at the end of the frame. The host builds the levels
// and feeds the input; an exception in a script is logged and the loop goes on, as in Unity.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Runtime.CompilerServices;

[assembly: InternalsVisibleTo("Host")]

namespace UnityEngine
{
	public static class PlayerLoop
	{
		public static string[] levels = new string[0];
		public static Action<string> build = level => { };
		public static Action<string> output = Console.WriteLine;
		public static bool quit;
		public static string click;
		public static IReadOnlyList<string> gui = new List<string>();
		public static IReadOnlyList<GameObject> objects => scene;

		internal static readonly List<GameObject> scene = new List<GameObject>();
		internal static readonly List<Routine> routines = new List<Routine>();
		internal static readonly List<Object> doomed = new List<Object>();
		internal static List<string> drawn = new List<string>();
		internal static int nextLevel = -1;
		static readonly List<MonoBehaviour> sleeping = new List<MonoBehaviour>();
		static readonly Dictionary<(Type, string), MethodInfo> methods = new Dictionary<(Type, string), MethodInfo>();
		static bool loading;
		static int frameCount;

		internal class Routine
		{
			public MonoBehaviour owner;
			public IEnumerator body;
			public float until;
			public int frame;
		}

		public static void Log(string line) => output(line);

		public static void SetTouches(params Touch[] touches) => Input.touches = touches;
		public static void PressKey(KeyCode key) => Input.keysUp.Add(key);
		public static void SetAxis(string axis, float value) => Input.axes[axis] = value;

		// Destroys every object and has the host build the level; its scripts wake once it is built.
		public static void Load(int index)
		{
			foreach (GameObject g in scene.ToList()) Kill(g);
			scene.Clear();
			routines.Clear();
			doomed.Clear();
			quit = false;
			Application.loadedLevel = index;
			Log("[level] " + levels[index]);
			loading = true;
			build(levels[index]);
			loading = false;
			foreach (MonoBehaviour script in sleeping.ToList()) Call(script, "Awake");
			sleeping.Clear();
		}

		public static void Frame()
		{
			drawn = new List<string>();
			foreach (MonoBehaviour s in Scripts().Where(s => !s.started))
				if (Live(s)) { s.started = true; Call(s, "Start"); }
			foreach (MonoBehaviour s in Scripts())
				if (Live(s) && s.started) Call(s, "Update");
			foreach (Routine r in routines.ToList())
			{
				if (!routines.Contains(r) || r.frame == frameCount || Time.time < r.until - 1e-4f) continue;
				r.frame = frameCount;
				if (!Step(r)) routines.Remove(r);
			}
			foreach (MonoBehaviour s in Scripts())
				if (Live(s) && s.started) Call(s, "LateUpdate");
			// OnGUI runs once a frame here; Unity calls it at least twice a frame, for layout and
			// repaint, and again for each input event.
			foreach (MonoBehaviour s in Scripts())
			{
				GUI.color = Color.white;
				GUI.skin = null;
				if (Live(s) && s.started) Call(s, "OnGUI");
			}
			gui = drawn;
			Input.touches = new Touch[0];
			Input.keysUp.Clear();
			foreach (Object o in doomed.ToList()) Kill(o);
			doomed.Clear();
			routines.RemoveAll(r => r.owner.destroyed);
			frameCount++;
			Time.time = frameCount / 30f;
			if (nextLevel >= 0)
			{
				int level = nextLevel;
				nextLevel = -1;
				Load(level);
			}
		}

		static IEnumerable<MonoBehaviour> Scripts() => scene.ToList().SelectMany(g => g.components.OfType<MonoBehaviour>().ToList());

		static bool Live(MonoBehaviour s) => s && s.enabled && s.gameObject.active && !s.gameObject.destroyed;

		/// <summary>
		/// No OnDisable or OnDestroy is sent to the scripts being destroyed, as Unity does.
		/// </summary>
		static void Kill(Object o)
		{
			o.destroyed = true;
			if (o is Component c)
				c.gameObject.components.Remove(c);
			else if (o is GameObject g)
			{
				foreach (Component part in g.components) part.destroyed = true;
				foreach (Transform child in g.transform.children.ToList()) Kill(child.gameObject);
				g.transform.parent = null;
				scene.Remove(g);
			}
		}

		internal static void Awaken(MonoBehaviour script)
		{
			if (loading) sleeping.Add(script); else Call(script, "Awake");
		}

		internal static object Call(MonoBehaviour script, string method)
		{
			var key = (script.GetType(), method);
			if (!methods.TryGetValue(key, out MethodInfo info))
				methods[key] = info = script.GetType().GetMethod(method, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic, null, Type.EmptyTypes, null);
			return info == null ? null : Call(script, info, null);
		}

		internal static object Call(MonoBehaviour script, MethodInfo info, object[] args)
		{
			try
			{
				return info.Invoke(script, args);
			}
			catch (TargetInvocationException e)
			{
				Error(script, info.Name, e.InnerException);
				return null;
			}
		}

		static void Error(MonoBehaviour script, string method, Exception e) =>
			Log($"[error] {script.GetType().Name}.{method}: {e.GetType().Name}: {e.Message}");

		// Runs the coroutine at once up to its first yield.
		internal static Coroutine Begin(MonoBehaviour owner, IEnumerator body)
		{
			Routine r = new Routine { owner = owner, body = body, frame = frameCount };
			if (Step(r)) routines.Add(r);
			return new Coroutine();
		}

		static bool Step(Routine r)
		{
			try
			{
				if (!r.body.MoveNext()) return false;
			}
			catch (Exception e)
			{
				string name = r.body.GetType().Name;
				Error(r.owner, name.StartsWith("<") ? name.Substring(1, name.IndexOf('>') - 1) : name, e);
				return false;
			}
			// Any yield other than WaitForSeconds waits one frame, a yielded coroutine included;
			// Unity waits for a yielded coroutine to finish.
			r.until = r.body.Current is WaitForSeconds wait ? Time.time + wait.seconds : Time.time;
			return true;
		}

		internal static bool Button(string text)
		{
			drawn.Add("button: " + text);
			if (click != text) return false;
			click = null;
			return true;
		}
	}
}
