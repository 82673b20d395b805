// Stand-in for the Unity engine (not rebuilt): the members that the game's scripts call, plus Engine,
// the frame loop and loaded scene that a host drives. There is no renderer, physics or browser.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
	/// <summary>The host's side of the stand-in: the loaded scene, the frame loop and the input of one frame.</summary>
	public static class Engine
	{
		/// <summary>Fills a newly loaded, empty scene by its name; set by the host.</summary>
		public static Action<string> BuildScene = name => { };
		/// <summary>The scenes by index, as Application.LoadLevel(int) and loadedLevel count them; a scene loaded by another name is added.</summary>
		public static readonly List<string> Scenes = new List<string> ();
		public static readonly SortedDictionary<string, int> Prefs = new SortedDictionary<string, int> ();
		public static string LoadedScene;
		public static bool Quit;
		internal static readonly List<GameObject> objects = new List<GameObject> ();
		internal static readonly HashSet<KeyCode> keys = new HashSet<KeyCode> ();
		internal static readonly Dictionary<string, float> axes = new Dictionary<string, float> ();
		internal static double time;
		static long frames;
		static string pending;
		static readonly List<Timer> timers = new List<Timer> ();

		class Timer
		{
			public MonoBehaviour owner;
			public IEnumerator routine;
			public string method;
			public double due;
			public long frame = -1;
			public float repeat = -1;
		}

		public static IEnumerable<GameObject> Objects { get { return objects.Where (o => o.activeInHierarchy).ToList (); } }

		internal static void Load (string name) { pending = name; }

		/// <summary>A key is down for the next frame only.</summary>
		public static void PressKey (KeyCode key) { keys.Add (key); }

		/// <summary>A mouse axis keeps its value for the next frame only.</summary>
		public static void SetAxis (string axis, float value) { axes [axis] = value; }

		/// <summary>Calls a script's method by name, private ones too, as the engine sends its messages.</summary>
		public static void Send (object target, string method, params object[] args)
		{
			MethodInfo m = target.GetType ().GetMethod (method, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
			if (m == null)
				return;
			try {
				m.Invoke (target, m.GetParameters ().Length == 0 ? null : args);
			} catch (TargetInvocationException e) {
				Console.WriteLine ("exception in " + target.GetType ().Name + "." + method + ": " + e.InnerException.Message);
			}
		}

		/// <summary>One frame: a pending scene load, then Start and Update of the active scripts, then due invokes and coroutines.</summary>
		public static void Frame (float seconds)
		{
			if (pending != null) {
				string name = pending;
				pending = null;
				objects.Clear ();
				timers.Clear ();
				LoadedScene = name;
				if (!Scenes.Contains (name))
					Scenes.Add (name);
				Console.WriteLine ("loaded scene " + name);
				BuildScene (name);
			}
			frames++;
			Time.deltaTime = seconds * Time.timeScale;
			time += Time.deltaTime;
			foreach (MonoBehaviour b in Behaviours ()) {
				if (!b.started) {
					b.started = true;
					Send (b, "Start");
				}
			}
			foreach (MonoBehaviour b in Behaviours ())
				Send (b, "Update");
			foreach (Timer t in timers.ToList ()) {
				if (t.due > time || t.frame == frames || !timers.Contains (t))
					continue;
				if (t.routine != null) {
					Step (t);
				} else {
					timers.Remove (t);
					if (t.repeat >= 0)
						Schedule (t.owner, t.method, null, t.repeat, t.repeat);
					Send (t.owner, t.method);
				}
			}
			keys.Clear ();
			axes.Clear ();
		}

		static List<MonoBehaviour> Behaviours ()
		{
			return Objects.SelectMany (o => o.components).OfType<MonoBehaviour> ().Where (b => b.enabled).ToList ();
		}

		internal static void Schedule (MonoBehaviour owner, string method, IEnumerator routine, float delay, float repeat)
		{
			Timer t = new Timer { owner = owner, method = method, routine = routine, due = time + delay, repeat = repeat };
			timers.Add (t);
			if (routine != null)
				Step (t);
		}

		/// <summary>Runs a coroutine to its next yield: null waits a frame, WaitForSeconds waits scaled time.</summary>
		static void Step (Timer t)
		{
			timers.Remove (t);
			bool more;
			try {
				more = t.routine.MoveNext ();
			} catch (Exception e) {
				Console.WriteLine ("exception in " + t.owner.GetType ().Name + " coroutine: " + e.Message);
				return;
			}
			if (!more)
				return;
			WaitForSeconds wait = t.routine.Current as WaitForSeconds;
			t.due = wait == null ? time : time + wait.seconds;
			t.frame = frames;
			timers.Add (t);
		}
	}

	public class Object
	{
		public string name;

		/// <summary>A null reference tests false, as Unity's objects do.</summary>
		public static implicit operator bool (Object o) { return !ReferenceEquals (o, null); }

		public static T FindObjectOfType<T> () where T : Component
		{
			return Engine.Objects.SelectMany (o => o.components).OfType<T> ().FirstOrDefault ();
		}

		public override string ToString () { return name; }
	}

	public class GameObject : Object
	{
		public string tag = "Untagged";
		public bool activeSelf = true;
		public readonly Transform transform;
		internal readonly List<Component> components = new List<Component> ();

		public GameObject (string name)
		{
			this.name = name;
			transform = AddComponent<Transform> ();
			Engine.objects.Add (this);
		}

		public bool activeInHierarchy { get { return activeSelf && (transform.parent == null || transform.parent.gameObject.activeInHierarchy); } }

		/// <summary>
		/// Only sets the flag: unlike Unity, no OnEnable or OnDisable is sent to the object's
		/// scripts.
		/// </summary>
		public void SetActive (bool value) { activeSelf = value; }

		public T AddComponent<T> () where T : Component { return (T)AddComponent (typeof(T)); }

		/// <summary>Adds a component; a script gets its Awake at once.</summary>
		public Component AddComponent (Type type)
		{
			Component c = (Component)Activator.CreateInstance (type);
			c.gameObject = this;
			// The name is copied, so renaming the object later leaves its components' names
			// behind, unlike Unity, where a component's name is its object's.
			c.name = name;
			components.Add (c);
			// Awake is sent at once even on an inactive object, and no OnEnable follows, unlike
			// Unity, which waits until the object is active.
			if (c is MonoBehaviour)
				Engine.Send (c, "Awake");
			return c;
		}

		public T GetComponent<T> () where T : Component { return components.OfType<T> ().FirstOrDefault (); }

		public T[] GetComponents<T> () where T : Component { return components.OfType<T> ().ToArray (); }

		public T GetComponentInChildren<T> () where T : Component
		{
			// The object's own component is returned even when the object is inactive, unlike
			// Unity, which by default searches only active objects.
			return GetComponent<T> () ?? transform.children.Where (c => c.gameObject.activeSelf)
				.Select (c => c.gameObject.GetComponentInChildren<T> ()).FirstOrDefault (c => c != null);
		}

		/// <summary>The first active object of that name in the loaded scene, or null.</summary>
		public static GameObject Find (string name) { return Engine.Objects.FirstOrDefault (o => o.name == name); }
	}

	public class Component : Object
	{
		public GameObject gameObject;
		public Transform transform { get { return gameObject.transform; } }
		public string tag { get { return gameObject.tag; } }
		public T GetComponent<T> () where T : Component { return gameObject.GetComponent<T> (); }
	}

	public class Behaviour : Component
	{
		/// <summary>
		/// A plain field here: switching it sends no OnEnable or OnDisable, unlike Unity's
		/// property.
		/// </summary>
		public bool enabled = true;
	}

	public class MonoBehaviour : Behaviour
	{
		internal bool started;

		public void Invoke (string methodName, float time) { Engine.Schedule (this, methodName, null, time, -1); }

		public void InvokeRepeating (string methodName, float time, float repeatRate) { Engine.Schedule (this, methodName, null, time, repeatRate); }

		public void StartCoroutine (IEnumerator routine) { Engine.Schedule (this, null, routine, 0, -1); }

		public static void print (object message) { Debug.Log (message); }
	}

	public class Transform : Component
	{
		/// <summary>
		/// A plain field unrelated to the parent, unlike Unity, where position is the world
		/// position derived from the hierarchy.
		/// </summary>
		public Vector3 position;
		public Quaternion rotation = new Quaternion (0, 0, 0, 1);
		internal readonly List<Transform> children = new List<Transform> ();
		Transform parentTransform;

		public Transform parent {
			get { return parentTransform; }
			set {
				if (parentTransform != null)
					parentTransform.children.Remove (this);
				parentTransform = value;
				if (value != null)
					value.children.Add (this);
			}
		}

		public Transform GetChild (int index) { return children [index]; }

		public Vector3 forward { get { return rotation * new Vector3 (0, 0, 1); } }

		/// <summary>Degrees from 0 to 360, turned about z, then x, then y as Unity applies them.</summary>
		public Vector3 eulerAngles {
			get {
				Quaternion q = rotation;
				double x = Math.Asin (Math.Clamp (2 * (q.w * q.x - q.y * q.z), -1, 1));
				double y = Math.Atan2 (2 * (q.w * q.y + q.x * q.z), 1 - 2 * (q.x * q.x + q.y * q.y));
				double z = Math.Atan2 (2 * (q.w * q.z + q.x * q.y), 1 - 2 * (q.x * q.x + q.z * q.z));
				Func<double, float> deg = r => (float)((r * 180 / Math.PI + 360) % 360);
				return new Vector3 (deg (x), deg (y), deg (z));
			}
		}
	}

	public class Collider : Behaviour { }

	public class BoxCollider : Collider { }

	public class Rigidbody : Component
	{
		public bool freezeRotation;
		public bool isKinematic;
		/// <summary>
		/// Nothing integrates velocity, unlike Unity's physics, so a Rigidbody never moves.
		/// </summary>
		public Vector3 velocity;
	}

	public class Camera : Behaviour
	{
		/// <summary>The first active camera tagged "MainCamera", or null.</summary>
		public static Camera main { get { return Engine.Objects.Where (o => o.tag == "MainCamera").Select (o => o.GetComponent<Camera> ()).FirstOrDefault (c => c != null); } }
	}

	public class AudioSource : Behaviour
	{
		public bool isPlaying;
		/// <summary>
		/// Plays with no clip set, and isPlaying stays true until Stop, unlike Unity, where it
		/// turns false when the sound ends.
		/// </summary>
		public void Play () { isPlaying = true; }
		public void Stop () { isPlaying = false; }
	}

	public class LensFlare : Behaviour { }

	public class Event { }

	public class AsyncOperation { }

	public class WaitForSeconds
	{
		internal readonly float seconds;
		public WaitForSeconds (float seconds) { this.seconds = seconds; }
	}

	public enum KeyCode { Escape, F }

	public static class Time
	{
		public static float timeScale = 1;
		/// <summary>The frame's seconds times timeScale, so 0 while the game is paused.</summary>
		public static float deltaTime;
	}

	public static class PlayerPrefs
	{
		public static int GetInt (string key) { return GetInt (key, 0); }
		public static int GetInt (string key, int defaultValue) { int v; return Engine.Prefs.TryGetValue (key, out v) ? v : defaultValue; }
		/// <summary>
		/// Values live only in Engine.Prefs for this process, unlike Unity, which keeps them on the
		/// device.
		/// </summary>
		public static void SetInt (string key, int value) { Engine.Prefs [key] = value; }
	}

	public static class Application
	{
		public static int loadedLevel { get { return Engine.Scenes.IndexOf (Engine.LoadedScene); } }
		public static void LoadLevel (string name) { Engine.Load (name); }
		public static void LoadLevel (int index) { Engine.Load (Engine.Scenes [index]); }
		public static void Quit () { Console.WriteLine ("quit"); Engine.Quit = true; }
		public static void OpenURL (string url) { Console.WriteLine ("open URL " + url); }
		/// <summary>
		/// Prints a line instead of writing an image file as Unity does.
		/// </summary>
		public static void CaptureScreenshot (string filename, int superSize) { Console.WriteLine ("screenshot " + filename + " at " + superSize + "x"); }
	}

	public static class Input
	{
		public static bool GetKeyDown (KeyCode key) { return Engine.keys.Contains (key); }
		/// <summary>
		/// Any name that has not been set gives 0, even one Unity would reject with an exception as
		/// an axis that is not set up.
		/// </summary>
		public static float GetAxis (string axisName) { float v; return Engine.axes.TryGetValue (axisName, out v) ? v : 0; }
	}

	public static class Debug
	{
		public static void Log (object message) { Console.WriteLine (message); }
	}

	public static class Mathf
	{
		public static float Clamp (float value, float min, float max) { return Math.Clamp (value, min, max); }
	}

	public struct Vector3
	{
		public float x, y, z;
		public Vector3 (float x, float y, float z) { this.x = x; this.y = y; this.z = z; }
		public static Vector3 operator + (Vector3 a, Vector3 b) { return new Vector3 (a.x + b.x, a.y + b.y, a.z + b.z); }
		public static Vector3 operator * (Vector3 a, float d) { return new Vector3 (a.x * d, a.y * d, a.z * d); }

		public static Vector3 Lerp (Vector3 a, Vector3 b, float t)
		{
			t = Mathf.Clamp (t, 0, 1);
			return new Vector3 (a.x + (b.x - a.x) * t, a.y + (b.y - a.y) * t, a.z + (b.z - a.z) * t);
		}

		public override string ToString () { return string.Format ("({0:F2}, {1:F2}, {2:F2})", x, y, z); }
	}

	public struct Quaternion
	{
		public float x, y, z, w;
		public Quaternion (float x, float y, float z, float w) { this.x = x; this.y = y; this.z = z; this.w = w; }

		/// <summary>Turns about z, then x, then y, in degrees.</summary>
		public static Quaternion Euler (float x, float y, float z)
		{
			Func<float, double> half = d => d * Math.PI / 360;
			Quaternion qx = new Quaternion ((float)Math.Sin (half (x)), 0, 0, (float)Math.Cos (half (x)));
			Quaternion qy = new Quaternion (0, (float)Math.Sin (half (y)), 0, (float)Math.Cos (half (y)));
			Quaternion qz = new Quaternion (0, 0, (float)Math.Sin (half (z)), (float)Math.Cos (half (z)));
			return qy * qx * qz;
		}

		public static Quaternion operator * (Quaternion a, Quaternion b)
		{
			return new Quaternion (a.w * b.x + a.x * b.w + a.y * b.z - a.z * b.y,
				a.w * b.y - a.x * b.z + a.y * b.w + a.z * b.x,
				a.w * b.z + a.x * b.y - a.y * b.x + a.z * b.w,
				a.w * b.w - a.x * b.x - a.y * b.y - a.z * b.z);
		}

		public static Vector3 operator * (Quaternion q, Vector3 v)
		{
			Quaternion r = q * new Quaternion (v.x, v.y, v.z, 0) * new Quaternion (-q.x, -q.y, -q.z, q.w);
			return new Vector3 (r.x, r.y, r.z);
		}

		/// <summary>t is clamped to 0..1; the result is normalized, the short way round.</summary>
		public static Quaternion Lerp (Quaternion a, Quaternion b, float t)
		{
			t = Mathf.Clamp (t, 0, 1);
			float s = a.x * b.x + a.y * b.y + a.z * b.z + a.w * b.w < 0 ? -1 : 1;
			Quaternion r = new Quaternion (a.x + (s * b.x - a.x) * t, a.y + (s * b.y - a.y) * t, a.z + (s * b.z - a.z) * t, a.w + (s * b.w - a.w) * t);
			float n = (float)Math.Sqrt (r.x * r.x + r.y * r.y + r.z * r.z + r.w * r.w);
			return new Quaternion (r.x / n, r.y / n, r.z / n, r.w / n);
		}

		public override string ToString () { return string.Format ("({0:F2}, {1:F2}, {2:F2}, {3:F2})", x, y, z, w); }
	}
}

namespace UnityEngine.UI
{
	public class Text : Behaviour
	{
		public string text = "";
	}

	public class Image : Behaviour { }
}

namespace UnityEngine.SceneManagement
{
	public static class SceneManager
	{
		/// <summary>The scene replaces the loaded one on the next frame.</summary>
		public static AsyncOperation LoadSceneAsync (string sceneName)
		{
			// Loads on the next frame and returns an empty operation with no progress or isDone,
			// unlike Unity, which loads over several frames.
			Engine.Load (sceneName);
			return new AsyncOperation ();
		}
	}
}

namespace UnityEngine.EventSystems
{
	public enum EventTriggerType { Drag, EndDrag }

	public class BaseEventData { }

	public class PointerEventData : BaseEventData { }

	public class EventTrigger : MonoBehaviour
	{
		public List<Entry> triggers = new List<Entry> ();

		public class Entry
		{
			public EventTriggerType eventID;
			public TriggerEvent callback = new TriggerEvent ();
		}

		public class TriggerEvent
		{
			readonly List<Action<BaseEventData>> listeners = new List<Action<BaseEventData>> ();
			public void AddListener (Action<BaseEventData> call) { listeners.Add (call); }
			public void Invoke (BaseEventData data) { listeners.ForEach (l => l (data)); }
		}
	}
}

namespace UnityEngine.SocialPlatforms
{
}
