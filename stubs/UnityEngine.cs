// Stand-in for the Unity engine (UnityEngine, UnityEngine.UI, UnityEngine.SceneManagement), which
// cannot be had here: Unity's names and shapes, with only the members that the game's scripts call,
// plus UnityEngine.Engine, which does the host's part (frames, input, physics meetings) for the
// start and the tests. Nothing is drawn; positions are plain numbers, and a parent moves its
// children without turning or scaling them.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine
{
	public struct Vector3
	{
		public float x, y, z;
		public Vector3(float x, float y, float z = 0f) { this.x = x; this.y = y; this.z = z; }
		public static Vector3 operator +(Vector3 a, Vector3 b) { return new Vector3(a.x + b.x, a.y + b.y, a.z + b.z); }
		public static Vector3 operator -(Vector3 a, Vector3 b) { return new Vector3(a.x - b.x, a.y - b.y, a.z - b.z); }
		public static Vector3 operator *(Vector3 a, float d) { return new Vector3(a.x * d, a.y * d, a.z * d); }
		public static implicit operator Vector3(Vector2 v) { return new Vector3(v.x, v.y, 0f); }
		public override string ToString() { return string.Format("({0:F2}, {1:F2}, {2:F2})", x, y, z); }
	}

	public struct Vector2
	{
		public float x, y;
		public Vector2(float x, float y) { this.x = x; this.y = y; }
	}

	public struct Quaternion
	{
		public Vector3 eulerAngles;
		public static Quaternion Euler(float x, float y, float z) { return new Quaternion { eulerAngles = new Vector3(x, y, z) }; }
	}

	public struct Color
	{
		public float r, g, b, a;
		public Color(float r, float g, float b, float a) { this.r = r; this.g = g; this.b = b; this.a = a; }
	}

	public struct Ray
	{
		public Vector3 origin;
	}

	public enum KeyCode { Escape = 27 }

	[AttributeUsage(AttributeTargets.Class, AllowMultiple = true)]
	public sealed class RequireComponent : Attribute
	{
		public Type m_Type0;
		public RequireComponent(Type requiredComponent) { m_Type0 = requiredComponent; }
	}

	public sealed class Coroutine { }

	public sealed class WaitForSeconds
	{
		internal float seconds;
		public WaitForSeconds(float seconds) { this.seconds = seconds; }
	}

	public class Object
	{
		string own_name;
		internal bool destroyed;
		public virtual string name { get { return own_name; } set { own_name = value; } }

		// Takes effect at the end of the frame, as in Unity.
		public static void Destroy(Object obj) { if (obj != null) Engine.doomed.Add(obj); }

		public static Object Instantiate(Object original, Vector3 position, Quaternion rotation)
		{
			GameObject copy = ((GameObject)original).Copy(null);
			copy.name = original.name + "(Clone)";
			copy.transform.position = position;
			copy.transform.eulerAngles = rotation.eulerAngles;
			copy.Wake();
			return copy;
		}

		internal Object Clone() { return (Object)MemberwiseClone(); }
	}

	public class Component : Object
	{
		public GameObject gameObject { get; internal set; }
		public Transform transform { get { return gameObject.transform; } }
		public string tag { get { return gameObject.tag; } set { gameObject.tag = value; } }
		public override string name { get { return gameObject.name; } set { gameObject.name = value; } }
	}

	public class Transform : Component
	{
		public Vector3 localPosition;
		public Vector3 localScale = new Vector3(1f, 1f, 1f);
		public Vector3 eulerAngles;
		Transform parent_t;
		internal readonly List<Transform> children = new List<Transform>();

		public Vector3 position
		{
			get { return parent_t == null ? localPosition : parent_t.position + localPosition; }
			set { localPosition = parent_t == null ? value : value - parent_t.position; }
		}

		// Setting the parent keeps the world position.
		public Transform parent
		{
			get { return parent_t; }
			set
			{
				Vector3 world = position;
				if (parent_t != null) parent_t.children.Remove(this);
				parent_t = value;
				if (value != null) value.children.Add(this);
				position = world;
			}
		}

		public Transform GetChild(int index) { return children[index]; }
	}

	public class Behaviour : Component
	{
		public bool enabled = true;
	}

	public class MonoBehaviour : Behaviour
	{
		internal bool awoken, started;

		public Coroutine StartCoroutine(string methodName) { return Engine.Call(this, methodName, null) as Coroutine; }
	}

	public class GameObject : Object
	{
		public string tag = "Untagged";
		public readonly Transform transform;
		internal readonly List<Component> components = new List<Component>();
		bool active = true;

		public GameObject(string name, params Type[] components)
		{
			this.name = name;
			transform = new Transform { gameObject = this };
			this.components.Add(transform);
			Engine.objects.Add(this);
			foreach (Type type in components) AddComponent(type);
		}

		public bool activeSelf { get { return active; } }
		public bool activeInHierarchy { get { return active && (transform.parent == null || transform.parent.gameObject.activeInHierarchy); } }

		public void SetActive(bool value)
		{
			active = value;
			Wake();
		}

		// Awake for each behaviour not yet woken, once the object is active in the hierarchy.
		internal void Wake()
		{
			if (!activeInHierarchy) return;
			foreach (Component c in components.ToArray())
			{
				MonoBehaviour b = c as MonoBehaviour;
				if (b != null && !b.awoken && !b.destroyed)
				{
					b.awoken = true;
					Engine.Call(b, "Awake", null);
				}
			}
			foreach (Transform child in transform.children.ToArray()) child.gameObject.Wake();
		}

		public T AddComponent<T>() where T : Component { return (T)AddComponent(typeof(T)); }

		public Component AddComponent(Type type)
		{
			foreach (RequireComponent need in type.GetCustomAttributes(typeof(RequireComponent), true))
			{
				if (GetComponent(need.m_Type0) == null) AddComponent(need.m_Type0);
			}
			Component c = (Component)Activator.CreateInstance(type);
			c.gameObject = this;
			components.Add(c);
			Wake();
			return c;
		}

		public T GetComponent<T>() where T : Component { return (T)GetComponent(typeof(T)); }

		public Component GetComponent(Type type)
		{
			foreach (Component c in components)
			{
				if (!c.destroyed && type.IsInstanceOfType(c)) return c;
			}
			return null;
		}

		// Calls each method of that name, public or not, on the behaviours of an active object.
		public void SendMessage(string methodName, object value = null)
		{
			if (!activeInHierarchy) return;
			foreach (Component c in components.ToArray())
			{
				MonoBehaviour b = c as MonoBehaviour;
				if (b != null && !b.destroyed) Engine.Call(b, methodName, value);
			}
		}

		// Only an object that is active in the hierarchy is found.
		public static GameObject Find(string name)
		{
			foreach (GameObject go in Engine.objects)
			{
				if (go.name == name && go.activeInHierarchy) return go;
			}
			return null;
		}

		internal GameObject Copy(Transform parent)
		{
			GameObject copy = new GameObject(name);
			copy.tag = tag;
			copy.active = active;
			copy.transform.parent = parent;
			copy.transform.localPosition = transform.localPosition;
			copy.transform.localScale = transform.localScale;
			copy.transform.eulerAngles = transform.eulerAngles;
			foreach (Component c in components)
			{
				if (c == transform || c.destroyed) continue;
				Component twin = (Component)c.Clone();
				twin.gameObject = copy;
				MonoBehaviour b = twin as MonoBehaviour;
				if (b != null) b.awoken = b.started = false;
				copy.components.Add(twin);
			}
			foreach (Transform child in transform.children) child.gameObject.Copy(copy.transform);
			return copy;
		}
	}

	public class Collider : Component
	{
		public bool enabled = true;
	}

	public class BoxCollider : Collider { }

	public class SpriteRenderer : Component
	{
		public Color color = new Color(1f, 1f, 1f, 1f);
		public bool enabled = true;
		public int sortingOrder;
	}

	public class AudioSource : Behaviour
	{
		public bool isPlaying { get; private set; }
		public void Play() { isPlaying = true; }
		public void Stop() { isPlaying = false; }
	}

	// Nothing is drawn here, so an effect has nothing to do.
	public class ParticleSystem : Component
	{
		public void Play() { }
		public void Stop() { }
	}

	// The screen is the world seen head on: a screen point is the world point with the same x and y.
	public class Camera : Behaviour
	{
		public static Camera main
		{
			get
			{
				foreach (GameObject go in Engine.objects)
				{
					Camera c = go.GetComponent<Camera>();
					if (c != null) return c;
				}
				return null;
			}
		}

		public Vector3 ScreenToWorldPoint(Vector3 position) { return position; }
		public Ray ScreenPointToRay(Vector3 pos) { return new Ray { origin = pos }; }
	}

	public static class PlayerPrefs
	{
		internal static readonly Dictionary<string, int> ints = new Dictionary<string, int>();
		public static void SetInt(string key, int value) { ints[key] = value; }
		public static int GetInt(string key) { int value; return ints.TryGetValue(key, out value) ? value : 0; }
	}

	public static class Application
	{
		public static string loadedLevelName { get; internal set; } = "";
		public static void LoadLevel(string name) { SceneManagement.SceneManager.LoadScene(name); }
		public static void OpenURL(string url) { Console.WriteLine("OpenURL " + url); }
		public static void Quit() { Console.WriteLine("Quit"); }
	}

	public static class Input
	{
		internal static readonly HashSet<KeyCode> held = new HashSet<KeyCode>();
		internal static bool down;
		public static Vector3 mousePosition { get; internal set; }
		public static bool GetKey(KeyCode key) { return held.Contains(key); }
		public static bool GetMouseButtonDown(int button) { return button == 0 && down; }
	}

	public static class Cursor
	{
		public static bool visible = true;
	}

	public static class Time
	{
		public static float deltaTime { get; internal set; }
	}

	public static class Random
	{
		static readonly System.Random source = new System.Random();
		public static float Range(float min, float max) { return min + (float)source.NextDouble() * (max - min); }
	}

	public static class Debug
	{
		public static void Log(object message) { Console.WriteLine(message); }
	}

	/// <summary>The host's part: what Unity's player does to run a scene.</summary>
	public static class Engine
	{
		class Routine { public MonoBehaviour owner; public IEnumerator steps; public double at; }

		internal static readonly List<GameObject> objects = new List<GameObject>();
		internal static readonly List<Object> doomed = new List<Object>();
		static readonly List<Routine> routines = new List<Routine>();
		static double now;
		internal static string next_level;

		/// <summary>One frame: Start where due, Update, coroutines, then destruction and level loads.</summary>
		public static void Frame(float deltaTime = 1f / 30f)
		{
			Time.deltaTime = deltaTime;
			now += deltaTime;
			foreach (MonoBehaviour b in Live())
			{
				if (!b.started && Live(b))
				{
					b.started = true;
					Call(b, "Start", null);
				}
			}
			foreach (MonoBehaviour b in Live())
			{
				if (b.started && Live(b)) Call(b, "Update", null);
			}
			foreach (Routine r in routines.ToArray())
			{
				if (r.at <= now + 1e-6 && routines.Contains(r)) Step(r);
			}
			foreach (Object o in doomed.ToArray()) Remove(o);
			doomed.Clear();
			Input.down = false;
			if (next_level != null)
			{
				foreach (GameObject go in objects.ToArray()) Remove(go);
				Application.loadedLevelName = next_level;
				next_level = null;
			}
		}

		/// <summary>Frames until that much game time has passed.</summary>
		public static void Run(float seconds)
		{
			for (double end = now + seconds - 1e-6; now < end;) Frame();
		}

		/// <summary>An empty scene: no objects, no prefs, nothing pressed, no level loaded.</summary>
		public static void Reset()
		{
			objects.Clear();
			doomed.Clear();
			routines.Clear();
			PlayerPrefs.ints.Clear();
			Input.held.Clear();
			Input.down = false;
			next_level = null;
			Application.loadedLevelName = "";
		}

		public static void Key(KeyCode key, bool held)
		{
			if (held) Input.held.Add(key); else Input.held.Remove(key);
		}

		/// <summary>One frame in which the left button goes down at that point.</summary>
		public static void Tap(Vector3 point)
		{
			Input.mousePosition = point;
			Input.down = true;
			Frame();
		}

		/// <summary>Press on the item, move the pointer to a point, release: a frame each.</summary>
		public static void Drag(GameObject item, Vector3 to)
		{
			Collider c = item.GetComponent<Collider>();
			bool hit = item.activeInHierarchy && c != null && c.enabled;
			Input.mousePosition = item.transform.position;
			Input.down = true;
			if (hit) item.SendMessage("OnMouseDown");
			Frame();
			Input.mousePosition = to;
			if (hit) item.SendMessage("OnMouseDrag");
			Frame();
			if (hit) item.SendMessage("OnMouseUp");
			Frame();
		}

		/// <summary>Two enabled colliders meet: each object hears of the other's collider.</summary>
		public static void Touch(GameObject a, GameObject b)
		{
			Collider ca = a.GetComponent<Collider>(), cb = b.GetComponent<Collider>();
			if (ca == null || cb == null || !ca.enabled || !cb.enabled) return;
			a.SendMessage("OnTriggerEnter", cb);
			b.SendMessage("OnTriggerEnter", ca);
		}

		// The behaviours that are enabled on active objects, as the frame begins.
		static List<MonoBehaviour> Live()
		{
			List<MonoBehaviour> live = new List<MonoBehaviour>();
			foreach (GameObject go in objects.ToArray())
			{
				foreach (Component c in go.components)
				{
					MonoBehaviour b = c as MonoBehaviour;
					if (b != null && Live(b)) live.Add(b);
				}
			}
			return live;
		}

		static bool Live(MonoBehaviour b) { return b.enabled && !b.destroyed && b.gameObject.activeInHierarchy; }

		// Calls a method of the behaviour by name, public or not; one that returns an IEnumerator
		// runs as a coroutine, whose code up to the first yield runs at once.
		internal static object Call(MonoBehaviour b, string name, object value)
		{
			MethodInfo m = b.GetType().GetMethod(name, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
			if (m == null) return null;
			object result = m.Invoke(b, m.GetParameters().Length == 0 ? null : new object[] { value });
			IEnumerator steps = result as IEnumerator;
			if (steps == null) return null;
			Routine r = new Routine { owner = b, steps = steps };
			routines.Add(r);
			Step(r);
			return new Coroutine();
		}

		static void Step(Routine r)
		{
			if (!r.steps.MoveNext())
			{
				routines.Remove(r);
				return;
			}
			WaitForSeconds wait = r.steps.Current as WaitForSeconds;
			r.at = now + (wait == null ? 0f : wait.seconds);
		}

		static void Remove(Object o)
		{
			GameObject go = o as GameObject;
			Component c = o as Component;
			if (go != null)
			{
				foreach (Transform child in go.transform.children.ToArray()) Remove(child.gameObject);
				if (go.transform.parent != null) go.transform.parent.children.Remove(go.transform);
				objects.Remove(go);
				foreach (Component part in go.components) part.destroyed = true;
			}
			else if (c != null)
			{
				c.gameObject.components.Remove(c);
			}
			o.destroyed = true;
			routines.RemoveAll(r => r.owner.destroyed);
		}
	}
}

namespace UnityEngine.SceneManagement
{
	public static class SceneManager
	{
		// The scene changes at the end of the frame: every object of the old one goes.
		public static void LoadScene(string sceneName) { Engine.next_level = sceneName; }
	}
}

namespace UnityEngine.UI
{
	public class Image : MonoBehaviour
	{
		public float fillAmount = 1f;
	}

	public class Text : MonoBehaviour
	{
		public string text = "";
	}
}
