// Stand-in for the Unity engine (not the engine): objects, components, the player loop, one frame's
// input and drawing, PlayerPrefs and Application, with only the members that the game's scripts, the
// start (example/) and the tests call. The maths, the camera and the physics are in Math.cs.
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
	public class Object
	{
		public string name;
		internal bool destroyed;
		public static implicit operator bool (Object o) => o != null && !o.destroyed;
		// The object goes in the player loop's due destroys, at the end of the frame at the earliest.
		public static void Destroy (Object o, float t = 0) => PlayerLoop.destroys.Add ((o, Time.time + t));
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
			PlayerLoop.objects.Add (this);
		}

		public bool activeInHierarchy => activeSelf && !destroyed && (transform.parent == null || transform.parent.gameObject.activeInHierarchy);
		public void SetActive (bool value) => activeSelf = value;

		public T AddComponent<T> () where T : Component => (T)AddComponent (typeof (T));
		public Component AddComponent (Type type)
		{
			foreach (RequireComponent r in type.GetCustomAttributes (typeof (RequireComponent), true))
				if (GetComponent (r.type) == null) AddComponent (r.type);
			var c = (Component)Activator.CreateInstance (type);
			c.gameObject = this;
			foreach (var f in type.GetFields ())
				if (!f.IsStatic && f.GetValue (c) == null && f.FieldType.IsDefined (typeof (SerializableAttribute), false) && f.FieldType.GetConstructor (Type.EmptyTypes) != null)
					f.SetValue (c, Activator.CreateInstance (f.FieldType));
			components.Add (c);
			// Awake is sent at once even on an inactive object; Unity holds Awake back until the
			// object is first activated.
			PlayerLoop.Send (c, "Awake");
			return c;
		}

		public T GetComponent<T> () where T : Component => (T)GetComponent (typeof (T));
		public Component GetComponent (Type type) => components.Find (type.IsInstanceOfType);

		public static GameObject Find (string name) => PlayerLoop.objects.Find (o => o.name == name && o.activeInHierarchy);
		/// <summary>
		/// Any tag string is accepted, and an unknown one gives null; Unity throws for a tag that
		/// is not defined in its tag list.
		/// </summary>
		public static GameObject FindGameObjectWithTag (string tag) => PlayerLoop.objects.Find (o => o.tag == tag && o.activeInHierarchy);
	}

	public class Component : Object
	{
		public GameObject gameObject;
		public Transform transform => gameObject.transform;
		public string tag => gameObject.tag;
		public AudioSource audio => GetComponent<AudioSource> ();
		public Animation animation => GetComponent<Animation> ();
		public Rigidbody rigidbody => GetComponent<Rigidbody> ();
		public T GetComponent<T> () where T : Component => gameObject.GetComponent<T> ();
	}

	public class Transform : Component
	{
		public Vector3 position;
		public Quaternion rotation = Quaternion.identity;
		public Transform parent;
		public void LookAt (Transform target) => rotation = Quaternion.LookRotation (target.position - position, Vector3.up);
		public void Translate (Vector3 v) => position = position + rotation * v;
	}

	public class Behaviour : Component
	{
		public bool enabled = true;
	}

	public class MonoBehaviour : Behaviour
	{
		internal bool started;
		public void Invoke (string method, float time) => InvokeRepeating (method, time, -1);
		public void InvokeRepeating (string method, float time, float repeat) =>
			PlayerLoop.timers.Add (new PlayerLoop.Timer { owner = this, method = method, due = Time.time + time, repeat = repeat });
		public void CancelInvoke (string method) => PlayerLoop.timers.RemoveAll (t => t.owner == this && t.method == method);
		public void StartCoroutine (IEnumerator routine)
		{
			var t = new PlayerLoop.Timer { owner = this, routine = routine };
			PlayerLoop.timers.Add (t);
			PlayerLoop.Step (t);
		}
		public static void print (object message) => Debug.Log (message);
	}

	[AttributeUsage (AttributeTargets.Class)]
	public class RequireComponent : Attribute
	{
		public Type type;
		public RequireComponent (Type type) => this.type = type;
	}

	public class WaitForSeconds
	{
		public float seconds;
		public WaitForSeconds (float seconds) => this.seconds = seconds;
	}

	public class Collision
	{
		public GameObject other;
	}

	public class Rigidbody : Component
	{
		public bool useGravity;
	}

	public enum PlayMode { StopAll }

	public class Animation : Behaviour
	{
		public readonly List<string> played = new List<string> ();
		/// <summary>
		/// Only the clip name is recorded and the mode is ignored; Unity plays the clip on the
		/// object.
		/// </summary>
		public void Play (string clip, PlayMode mode) => played.Add (clip);
	}

	public class AudioClip : Object { }

	public class AudioSource : Behaviour
	{
		public float volume = 1;
		public bool isPlaying;
		public int plays;
		public readonly List<string> oneShots = new List<string> ();
		/// <summary>
		/// isPlaying stays true until Stop or Pause, since no clip ever ends here, unlike Unity;
		/// plays counts the calls.
		/// </summary>
		public void Play () { isPlaying = true; plays++; }
		public void Stop () => isPlaying = false;
		public void Pause () => isPlaying = false;
		public void PlayOneShot (AudioClip clip) => oneShots.Add (clip?.name);
	}

	public static class AudioListener
	{
		public static bool pause;
	}

	public class Texture : Object { }
	public class Texture2D : Texture { }

	public static class Resources
	{
		/// <summary>
		/// Each path gives a new Texture2D named after it; Unity returns null when nothing is found
		/// at the path.
		/// </summary>
		public static Object Load (string path) => new Texture2D { name = path };
	}

	public static class Time
	{
		public static float time { get; internal set; }
		public static float deltaTime => PlayerLoop.frame;
	}

	public static class Screen
	{
		public static int width => 800;
		public static int height => 480;
	}

	public static class Debug
	{
		public static void Log (object message) => Console.Error.WriteLine (message);
		/// <summary>
		/// Draws nothing; Unity shows the line in the Scene view.
		/// </summary>
		public static void DrawLine (Vector3 start, Vector3 end, Color color) { }
	}

	public enum KeyCode { Escape, Mouse1 }

	public static class Input
	{
		public static bool GetKey (KeyCode key) => PlayerLoop.keys.Contains (key);
		/// <summary>
		/// GetKeyDown is the same as GetKey here, and a key lasts only the frame it was added in,
		/// since Frame clears keys; Unity tells a new press apart from a held key.
		/// </summary>
		public static bool GetKeyDown (KeyCode key) => PlayerLoop.keys.Contains (key);
	}

	public struct Vector2
	{
		public float x, y;
		public Vector2 (float x, float y) { this.x = x; this.y = y; }
	}

	public struct Rect
	{
		public float x, y, width, height;
		public Rect (float x, float y, float width, float height) { this.x = x; this.y = y; this.width = width; this.height = height; }
		public bool Contains (Vector2 p) => p.x >= x && p.x < x + width && p.y >= y && p.y < y + height;
		public override string ToString () => $"{x:0.#} {y:0.#} {width:0.#} {height:0.#}";
	}

	public class GUIStyleState
	{
		public Texture2D background;
	}

	[Serializable]
	public class GUIStyle
	{
		public string name = "";
		public GUIStyleState normal = new GUIStyleState (), hover = new GUIStyleState (), active = new GUIStyleState ();
	}

	public class GUISkin : Object
	{
		public GUIStyle[] customStyles;
	}

	public enum ScaleMode { ScaleAndCrop }

	// Keeps each call as a line of the frame's drawing; a button takes the frame's tap when it falls in its rect.
	public static class GUI
	{
		public static GUISkin skin;
		public static void DrawTexture (Rect r, Texture t) => PlayerLoop.drawing.Add ($"texture {t?.name} [{r}]");
		public static void DrawTexture (Rect r, Texture t, ScaleMode mode, bool alphaBlend, float aspect) => DrawTexture (r, t);
		public static void Label (Rect r, string text, GUIStyle style) => PlayerLoop.drawing.Add ($"label {text} [{r}]");
		public static bool Button (Rect r, Texture t, GUIStyle style) => Button (r, t ? t.name : "", style);
		public static bool Button (Rect r, string text, GUIStyle style)
		{
			PlayerLoop.drawing.Add ($"button {(text != "" ? text : style.normal.background?.name ?? style.name)} [{r}]");
			if (PlayerLoop.tap is Vector2 p && r.Contains (p)) { PlayerLoop.tap = null; return true; }
			return false;
		}
	}

	// In memory; Save writes them to a file in the working folder, read back at the next start.
	public static class PlayerPrefs
	{
		const string file = "PlayerPrefs.txt";
		public static readonly SortedDictionary<string, object> stored = new SortedDictionary<string, object> ();
		static PlayerPrefs ()
		{
			if (File.Exists (file))
				foreach (var p in File.ReadAllLines (file).Select (l => l.Split ('\t')))
					stored[p[0]] = p[1] == "int" ? int.Parse (p[2]) : p[2];
		}
		public static void SetInt (string key, int value) => stored[key] = value;
		public static int GetInt (string key) => stored.TryGetValue (key, out var v) && v is int i ? i : 0;
		public static void SetString (string key, string value) => stored[key] = value;
		public static string GetString (string key) => stored.TryGetValue (key, out var v) && v is string s ? s : "";
		public static void DeleteAll () => stored.Clear ();
		public static void Save () => File.WriteAllLines (file, stored.Select (p => $"{p.Key}\t{(p.Value is int ? "int" : "string")}\t{p.Value}"));
	}

	public static class Application
	{
		public static int loadedLevel { get; internal set; }
		internal static int levelToLoad = -1;
		public static void LoadLevel (int level) => levelToLoad = level;
		public static void Quit () { Debug.Log ("Application.Quit"); PlayerLoop.quit = true; }
		public static void OpenURL (string url) => Debug.Log ("Application.OpenURL " + url);
	}

	public class AsyncOperation { }

	public enum AndroidActivityIndicatorStyle { Large }

	public static class Handheld
	{
		public static void SetActivityIndicatorStyle (AndroidActivityIndicatorStyle style) { }
		public static void StartActivityIndicator () => Debug.Log ("Handheld.StartActivityIndicator");
	}

	// The engine's player loop, which the start drives: it builds the scenes, runs frames and gives input.
	public static class PlayerLoop
	{
		internal class Timer
		{
			public MonoBehaviour owner;
			public string method;
			public IEnumerator routine;
			public float due, repeat;
		}

		public const float frame = 0.02f;
		public static readonly List<GameObject> objects = new List<GameObject> ();
		internal static readonly List<Timer> timers = new List<Timer> ();
		internal static readonly List<(Object obj, float due)> destroys = new List<(Object, float)> ();
		public static readonly List<string> drawing = new List<string> ();
		public static readonly HashSet<KeyCode> keys = new HashSet<KeyCode> ();
		public static Vector2? tap;
		public static bool quit;
		public static Action<int> buildScene;

		internal static void Send (Component c, string method, params object[] args) =>
			c.GetType ().GetMethod (method, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic)?.Invoke (c, args);

		static List<MonoBehaviour> Live () =>
			objects.Where (o => o.activeInHierarchy).SelectMany (o => o.components.OfType<MonoBehaviour> ()).Where (b => b.enabled).ToList ();

		// Clears the scene and has the start build the given one.
		public static void Load (int level)
		{
			objects.ForEach (o => o.destroyed = true);
			objects.Clear (); timers.Clear (); destroys.Clear ();
			Application.levelToLoad = -1;
			Application.loadedLevel = level;
			buildScene (level);
		}

		public static void Frame ()
		{
			foreach (var b in Live ().Where (b => !b.started)) { b.started = true; Send (b, "Start"); }
			Time.time += frame;
			foreach (var b in Live ().Where (b => b.started)) Send (b, "Update");
			foreach (var t in timers.Where (t => t.due <= Time.time).OrderBy (t => t.due).ToList ())
				if (timers.Contains (t) && t.owner.gameObject.activeInHierarchy) Step (t);
			drawing.Clear ();
			// OnGUI is sent once a frame, after every Update and due timer; Unity can call it
			// several times a frame, once for each GUI event.
			foreach (var b in Live ()) Send (b, "OnGUI");
			foreach (var d in destroys.Where (d => d.due <= Time.time).ToList ())
			{
				destroys.Remove (d);
				foreach (var o in objects.Where (o => Under (o.transform, (GameObject)d.obj))) o.destroyed = true;
			}
			objects.RemoveAll (o => o.destroyed);
			timers.RemoveAll (t => !t.owner.gameObject);
			tap = null;
			keys.Clear ();
			if (Application.levelToLoad >= 0) Load (Application.levelToLoad);
		}

		static bool Under (Transform t, GameObject g) => t != null && (t.gameObject == g || Under (t.parent, g));

		internal static void Step (Timer t)
		{
			if (t.routine == null)
			{
				if (t.repeat < 0) timers.Remove (t); else t.due += t.repeat;
				Send (t.owner, t.method);
			}
			else if (t.routine.MoveNext ()) t.due = Time.time + ((t.routine.Current as WaitForSeconds)?.seconds ?? 0);
			else timers.Remove (t);
		}

		// A bullet hit, as the physics would report it: the bullet is made at the target, the
		// target's behaviours get OnCollisionEnter, and the bullet is gone at the end of the frame.
		public static void Hit (GameObject target)
		{
			var bullet = new GameObject ("Bullet") { tag = "Bullet" };
			bullet.transform.position = target.transform.position;
			foreach (var b in target.components.OfType<MonoBehaviour> ().ToList ()) Send (b, "OnCollisionEnter", new Collision { other = bullet });
			Object.Destroy (bullet);
		}
	}
}
