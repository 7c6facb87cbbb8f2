// Stand-in for the Unity engine (UnityEngine.dll): objects, game objects, components and scripts.
// Written from what the game's scripts call, with the rules of the engine that they rely on;
// it is not the engine's own code.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
	public class Object
	{
		string objectName = "";
		internal bool destroyed;

		public virtual string name { get => objectName; set => objectName = value; }

		public static implicit operator bool(Object o) => !ReferenceEquals(o, null) && !o.destroyed;
		public static bool operator ==(Object a, Object b)
		{
			bool aLive = a, bLive = b;
			return aLive && bLive ? ReferenceEquals(a, b) : aLive == bLive;
		}
		public static bool operator !=(Object a, Object b) => !(a == b);
		public override bool Equals(object o) => o is Object other && this == other;
		public override int GetHashCode() => base.GetHashCode();
		public override string ToString() => name;

		public static Object Instantiate(Object original, Vector3 position, Quaternion rotation)
		{
			GameObject source = original is Component c ? c.gameObject : (GameObject)original;
			GameObject copy = source.Clone(position, rotation);
			return original is Component ? copy.GetComponent(original.GetType()) : copy;
		}

		// Takes effect at the end of the frame, so Find still finds the object until then.
		public static void Destroy(Object obj)
		{
			if (obj) PlayerLoop.doomed.Add(obj);
		}
	}

	// A placeholder asset: every texture, font, clip and skin is a blank object named after its field.
	public class Texture : Object { }
	public class Texture2D : Texture { }
	public class Font : Object { }
	public class AudioClip : Object { }
	public class Material : Object { public Color color = Color.white; }
	public class GUISkin : Object { public Font font; public GUIStyle button = new GUIStyle(); }
	public class GUIStyle { public Font font; public RectOffset padding = new RectOffset(); public float fixedHeight, fixedWidth; }

	public sealed class GameObject : Object
	{
		internal readonly List<Component> components = new List<Component>();
		bool isActive = true;
		public string tag = "Untagged";
		public int layer;

		public GameObject(string name)
		{
			this.name = name;
			AddComponent<Transform>();
			PlayerLoop.scene.Add(this);
		}

		public Transform transform => (Transform)components[0];
		public GameObject gameObject => this;
		public Animation animation => GetComponent<Animation>();
		public GUITexture guiTexture => GetComponent<GUITexture>();

		// This object only; its coroutines end when it is made inactive.
		public bool active
		{
			get => isActive;
			set { isActive = value; if (!value) PlayerLoop.routines.RemoveAll(r => r.owner.gameObject == this); }
		}

		public void SetActiveRecursively(bool state)
		{
			active = state;
			foreach (Transform child in transform.children.ToList()) child.gameObject.SetActiveRecursively(state);
		}

		/// <summary>
		/// Matches the whole name only; Unity also takes a path through parents written with
		/// slashes.
		/// </summary>
		public static GameObject Find(string name) =>
			PlayerLoop.scene.FirstOrDefault(g => g.isActive && !g.destroyed && g.name == name);

		public static GameObject FindGameObjectWithTag(string tag) =>
			PlayerLoop.scene.FirstOrDefault(g => g.isActive && !g.destroyed && g.tag == tag);

		public T AddComponent<T>() where T : Component, new()
		{
			T component = new T();
			Attach(component);
			return component;
		}

		internal void Attach(Component component)
		{
			component.gameObject = this;
			components.Add(component);
			if (component is MonoBehaviour script) PlayerLoop.Awaken(script);
		}

		public T GetComponent<T>() where T : Component => (T)GetComponent(typeof(T));
		public Component GetComponent(Type type) => components.FirstOrDefault(c => type.IsInstanceOfType(c));
		public Component GetComponent(string type) => components.FirstOrDefault(c => c.GetType().Name == type);

		// Calls the method on every script of this object; a coroutine method is started.
		public void SendMessage(string method, object value = null)
		{
			bool received = false;
			foreach (MonoBehaviour script in components.OfType<MonoBehaviour>().ToList())
			{
				// GetMethods finds only public methods, so a private receiver is missed here,
				// while Unity's SendMessage reaches private methods too.
				var info = script.GetType().GetMethods().FirstOrDefault(m => m.Name == method && m.GetParameters().Length <= 1);
				if (info == null) continue;
				received = true;
				var parameters = info.GetParameters();
				object[] args = parameters.Length == 0 ? null : new[] { value == null || parameters[0].ParameterType.IsInstanceOfType(value) ? value : Convert.ChangeType(value, parameters[0].ParameterType) };
				object result = PlayerLoop.Call(script, info, args);
				if (result is IEnumerator routine) script.StartCoroutine(routine);
			}
			if (!received) PlayerLoop.Log($"[error] SendMessage {method} has no receiver on {name}!");
		}

		/// <summary>
		/// Copies only this object's own components, as shallow copies, and never its children;
		/// Unity's Instantiate copies the whole hierarchy under the object.
		/// </summary>
		internal GameObject Clone(Vector3 position, Quaternion rotation)
		{
			GameObject copy = new GameObject(name + "(Clone)") { tag = tag, layer = layer, isActive = isActive };
			copy.transform.position = position;
			copy.transform.rotation = rotation;
			copy.transform.localScale = transform.localScale;
			foreach (Component component in components.Skip(1))
				copy.Attach((Component)component.MemberwiseCopy());
			return copy;
		}
	}

	public class Component : Object
	{
		public GameObject gameObject { get; internal set; }
		public override string name { get => gameObject.name; set => gameObject.name = value; }
		public Transform transform => gameObject.transform;
		public string tag { get => gameObject.tag; set => gameObject.tag = value; }
		public Animation animation => GetComponent<Animation>();
		public AudioSource audio => GetComponent<AudioSource>();
		public GUIText guiText => GetComponent<GUIText>();
		public GUITexture guiTexture => GetComponent<GUITexture>();
		public ParticleEmitter particleEmitter => GetComponent<ParticleEmitter>();
		public T GetComponent<T>() where T : Component => gameObject.GetComponent<T>();
		public Component GetComponent(Type type) => gameObject.GetComponent(type);
		public Component GetComponent(string type) => gameObject.GetComponent(type);
		internal object MemberwiseCopy() => MemberwiseClone();
	}

	public class Behaviour : Component
	{
		public bool enabled { get; set; } = true;
	}

	public class MonoBehaviour : Behaviour
	{
		internal bool started;

		public Coroutine StartCoroutine(IEnumerator routine) => PlayerLoop.Begin(this, routine);
		public Coroutine StartCoroutine_Auto(IEnumerator routine) => PlayerLoop.Begin(this, routine);
		public static void print(object message) => Debug.Log(message);
	}

	public class Coroutine { }

	public sealed class WaitForSeconds
	{
		internal readonly float seconds;
		public WaitForSeconds(float seconds) { this.seconds = seconds; }
	}

	// World pose; children follow their parent's moves and are listed for SetActiveRecursively.
	public class Transform : Component
	{
		Vector3 worldPosition;
		Transform parentTransform;
		internal readonly List<Transform> children = new List<Transform>();
		/// <summary>
		/// Setting this does not turn or move the children, unlike Unity, where children turn with
		/// their parent; only position is passed down.
		/// </summary>
		public Quaternion rotation = Quaternion.identity;
		public Vector3 localScale = Vector3.one;

		public Vector3 position
		{
			get => worldPosition;
			set
			{
				Vector3 delta = value - worldPosition;
				worldPosition = value;
				foreach (Transform child in children) child.position += delta;
			}
		}

		public Transform parent
		{
			get => parentTransform;
			set
			{
				parentTransform?.children.Remove(this);
				parentTransform = value;
				value?.children.Add(this);
			}
		}

		public Vector3 forward { get => rotation * Vector3.forward; set => rotation = Quaternion.LookRotation(value); }
		internal Vector3 right => rotation * Vector3.right;
		internal Vector3 up => rotation * Vector3.up;

		public void Rotate(float x, float y, float z) => rotation = rotation * Quaternion.Euler(x, y, z);

		public void RotateAround(Vector3 point, Vector3 axis, float angle)
		{
			Quaternion turn = Quaternion.AngleAxis(angle, axis);
			rotation = turn * rotation;
			position = point + turn * (position - point);
		}
	}
}
