// Stand-in for the Unity 4 engine (UnityEngine), which no registry serves: the frame loop, time,
// input, level loading, PlayerPrefs, Resources and Debug. Written from the scripts' calls.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;

namespace UnityEngine
{
	/// <summary>
	/// The scene and its frame step, which the example and the tests call in the engine's place.
	/// </summary>
	public static class Scene
	{
		public const float step = 1f / 30;
		public static readonly List<GameObject> objects = new List<GameObject> ();
		/// <summary>
		/// Lays out level n; the example sets it.
		/// </summary>
		public static Action<int> loader;

		internal class Pending
		{
			public Object obj;
			public string method;
			public float due;
		}

		internal static readonly List<Pending> invokes = new List<Pending> (), destroys = new List<Pending> ();
		internal static int levelToLoad = -1;
		static readonly HashSet<(Collider, Collider)> touching = new HashSet<(Collider, Collider)> ();

		internal static void Later (List<Pending> list, Object obj, string method, float seconds)
		{
			list.Add (new Pending { obj = obj, method = method, due = Time.time + seconds });
		}

		internal static void Wake (MonoBehaviour script)
		{
			script.Call ("Awake");
			if (script.enabled)
				script.Call ("OnEnable");
		}

		static MonoBehaviour[] Scripts ()
		{
			return objects.ToArray ().SelectMany (o => o.GetComponents<MonoBehaviour> ()).ToArray ();
		}

		/// <summary>
		/// One frame: its input (a press at a screen point, a key), Start, OnMouseDown, Update, due
		/// invokes, triggers, destroys, then a pending level load.
		/// </summary>
		public static void Step (Vector2? press = null, KeyCode key = KeyCode.None)
		{
			Input.pressed = press.HasValue;
			if (press.HasValue)
				Input.mousePosition = press.Value;
			Input.key = key;
			Time.deltaTime = step * Time.timeScale;
			Time.time += Time.deltaTime;

			foreach (MonoBehaviour script in Scripts ())
				if (script && script.enabled && !script.started) {
					script.started = true;
					script.Call ("Start");
				}
			if (press.HasValue)
				foreach (GameObject o in objects.ToArray ())
					if (o.guiTexture && o.guiTexture.enabled && o.guiTexture.GetScreenRect ().Contains (press.Value))
						o.SendMessage ("OnMouseDown");
			foreach (MonoBehaviour script in Scripts ())
				if (script && script.enabled && script.started)
					script.Call ("Update");

			Pending due;
			while ((due = invokes.Find (p => p.due <= Time.time)) != null) {
				invokes.Remove (due);
				if (due.obj)
					((MonoBehaviour)due.obj).Call (due.method);
			}
			Triggers ();
			while ((due = destroys.Find (p => p.due <= Time.time)) != null) {
				destroys.Remove (due);
				Remove (due.obj as GameObject);
			}
			Input.pressed = false;
			Input.key = KeyCode.None;
			if (levelToLoad >= 0)
				Load (levelToLoad);
		}

		static void Triggers ()
		{
			Collider[] all = objects.SelectMany (o => o.GetComponents<Collider> ()).ToArray ();
			for (int i = 0; i < all.Length; i++)
				for (int j = i + 1; j < all.Length; j++) {
					Vector3 d = all [i].transform.position - all [j].transform.position;
					Vector3 reach = (all [i].size + all [j].size) * 0.5f;
					bool overlap = Math.Abs (d.x) < reach.x && Math.Abs (d.y) < reach.y && Math.Abs (d.z) < reach.z;
					string message = overlap ? "OnTriggerEnter" : "OnTriggerExit";
					if (overlap ? touching.Add ((all [i], all [j])) : touching.Remove ((all [i], all [j]))) {
						all [i].gameObject.SendMessage (message, all [j]);
						all [j].gameObject.SendMessage (message, all [i]);
					}
				}
		}

		/// <summary>
		/// Takes the object and everything below it out of the scene, calling OnDisable on its scripts.
		/// </summary>
		static void Remove (GameObject gameObject)
		{
			if (!gameObject)
				return;
			foreach (MonoBehaviour script in gameObject.GetComponentsInChildren<MonoBehaviour> ())
				if (script.enabled)
					script.Call ("OnDisable");
			foreach (GameObject o in gameObject.Tree ()) {
				o.destroyed = true;
				objects.Remove (o);
			}
			gameObject.transform.parent = null;
		}

		/// <summary>
		/// The old scene's objects go, their scripts disabled as they go, and the loader lays out level n.
		/// </summary>
		public static void Load (int level)
		{
			levelToLoad = -1;
			Application.isLoadingLevel = true;
			foreach (GameObject o in objects.ToArray ())
				Remove (o);
			Application.isLoadingLevel = false;
			invokes.Clear ();
			destroys.Clear ();
			Application.loadedLevel = level;
			loader (level);
		}

		/// <summary>
		/// Quitting: OnApplicationQuit on every script, then every object goes.
		/// </summary>
		public static void Quit ()
		{
			foreach (MonoBehaviour script in Scripts ())
				script.Call ("OnApplicationQuit");
			foreach (GameObject o in objects.ToArray ())
				Remove (o);
		}
	}

	public static class Time
	{
		/// <summary>
		/// The frame's step times timeScale.
		/// </summary>
		public static float deltaTime, time, timeScale = 1;
	}

	public static class Screen
	{
		public static int width = 800, height = 480;
	}

	public enum KeyCode { None, Escape }

	public static class Input
	{
		public static Vector3 mousePosition;
		internal static bool pressed;
		internal static KeyCode key;

		public static bool GetMouseButtonDown (int button) { return button == 0 && pressed; }
		public static bool GetKeyDown (KeyCode k) { return k != KeyCode.None && k == key; }
	}

	public static class Application
	{
		public static int loadedLevel;
		/// <summary>
		/// True while a level load takes the old scene's objects out.
		/// </summary>
		public static bool isLoadingLevel;

		/// <summary>
		/// Loads level n at the end of the frame.
		/// </summary>
		public static void LoadLevel (int n) { Scene.levelToLoad = n; }
	}

	/// <summary>
	/// Kept in memory; where the environment variable PLAYERPREFS names a file, read from it at first
	/// use and written at each SetString, so the values last from one start to the next.
	/// </summary>
	public static class PlayerPrefs
	{
		static Dictionary<string, string> prefs;
		static string file { get { return Environment.GetEnvironmentVariable ("PLAYERPREFS"); } }

		static Dictionary<string, string> Prefs ()
		{
			if (prefs == null) {
				prefs = new Dictionary<string, string> ();
				if (File.Exists (file ?? ""))
					foreach (string line in File.ReadAllLines (file))
						prefs [line.Substring (0, line.IndexOf ('='))] = line.Substring (line.IndexOf ('=') + 1);
			}
			return prefs;
		}

		public static string GetString (string key)
		{
			return Prefs ().TryGetValue (key, out string value) ? value : "";
		}

		public static void SetString (string key, string value)
		{
			Prefs () [key] = value;
			if (file != null)
				File.WriteAllLines (file, prefs.Select (p => p.Key + "=" + p.Value));
		}
	}

	public static class Resources
	{
		/// <summary>
		/// The texture of Resources/name.png beside the program, or null.
		/// </summary>
		public static Object Load (string name)
		{
			bool found = File.Exists (Path.Combine (AppContext.BaseDirectory, "Resources", name + ".png"));
			return found ? new Texture2D { name = name } : null;
		}
	}

	public static class Debug
	{
		public static void Log (object message) { Console.WriteLine (message); }
	}
}
