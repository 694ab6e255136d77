// Stand-in for the Unity engine: the host's frame loop, time, input, saved prefs, scenes and the
// other static services the game's scripts call. Not Unity's code; only what the scripts call,
// plus Engine, the host's part that the example and the tests drive.
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
	public static class Engine
	{
		internal class Routine
		{
			public MonoBehaviour owner;
			public IEnumerator body;
			public string method;
			public double at;
			public float rate;
			public int frame;
		}

		const float frameTime = 0.02f;
		internal static readonly List<GameObject> objects = new List<GameObject> ();
		internal static readonly List<Routine> calls = new List<Routine> ();
		internal static readonly List<Routine> routines = new List<Routine> ();
		internal static readonly List<string> scenes = new List<string> ();
		internal static string scene = "";
		internal static double now;
		static int frame;
		static readonly HashSet<KeyCode> pressed = new HashSet<KeyCode> ();
		internal static readonly HashSet<KeyCode> down = new HashSet<KeyCode> ();

		/// <summary>Runs one frame of 0.02 s: pending Starts, Updates, due invokes and coroutines, LateUpdates.</summary>
		public static void Frame ()
		{
			frame++;
			down.Clear ();
			down.UnionWith (pressed);
			pressed.Clear ();
			// Each frame is a fixed 0.02 s scaled by timeScale, unlike Unity, where deltaTime
			// follows the real time of each frame.
			Time.deltaTime = frameTime * Time.timeScale;
			now += Time.deltaTime;
			foreach (var behaviour in Behaviours ()) {
				if (behaviour.live && !behaviour.started) {
					behaviour.started = true;
					Call (behaviour, "Start");
				}
			}
			foreach (var behaviour in Behaviours ()) {
				if (behaviour.live && behaviour.started) {
					Call (behaviour, "Update");
				}
			}
			foreach (var call in calls.ToList ()) {
				if (call.owner.live && Due (call)) {
					if (call.rate > 0) {
						call.at += call.rate;
					} else {
						calls.Remove (call);
					}
					Call (call.owner, call.method);
				}
			}
			foreach (var routine in routines.ToList ()) {
				if (routine.owner.live && (routine.at < 0 ? routine.frame < frame : Due (routine))) {
					routines.Remove (routine);
					Step (routine);
				}
			}
			foreach (var behaviour in Behaviours ()) {
				if (behaviour.live && behaviour.started) {
					Call (behaviour, "LateUpdate");
				}
			}
		}

		/// <summary>Runs frames for that many seconds of unscaled time.</summary>
		public static void Run (float seconds)
		{
			for (int i = (int)System.Math.Round (seconds / frameTime); i > 0; i--) {
				Frame ();
			}
		}

		/// <summary>Makes Input.GetKeyDown (key) true during the next frame.</summary>
		public static void PressKey (KeyCode key)
		{
			pressed.Add (key);
		}

		// A small margin, so that a wait of 1 s is over after 50 frames of 0.02 s.
		static bool Due (Routine routine)
		{
			return now >= routine.at - 1e-4;
		}

		static List<MonoBehaviour> Behaviours ()
		{
			return objects.SelectMany (o => o.components.OfType<MonoBehaviour> ()).ToList ();
		}

		internal static MethodInfo Method (MonoBehaviour behaviour, string name)
		{
			return behaviour.GetType ().GetMethod (name, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
		}

		internal static void Call (MonoBehaviour behaviour, string name)
		{
			Method (behaviour, name)?.Invoke (behaviour, null);
		}

		// Runs a coroutine to its next yield; null or an AsyncOperation waits a frame, WaitForSeconds its
		// time. One whose object a scene load destroyed meanwhile is dropped.
		internal static void Step (Routine routine)
		{
			if (routine.body.MoveNext () && !routine.owner.destroyed) {
				var wait = routine.body.Current as WaitForSeconds;
				routine.at = wait == null ? -1 : now + wait.seconds;
				routine.frame = frame;
				routines.Add (routine);
			}
		}

		internal static void Load (string name)
		{
			foreach (var o in objects) {
				o.destroyed = true;
				o.components.ForEach (c => c.destroyed = true);
			}
			objects.Clear ();
			calls.Clear ();
			routines.Clear ();
			scene = name;
			if (!scenes.Contains (name)) {
				scenes.Add (name);
			}
			System.Console.WriteLine ("Scene loaded: " + name);
		}
	}

	public enum KeyCode
	{
		Escape
	}

	public class WaitForSeconds
	{
		internal readonly float seconds;

		public WaitForSeconds (float seconds)
		{
			this.seconds = seconds;
		}
	}

	public class AsyncOperation
	{
	}

	public struct Vector3
	{
		public float x, y, z;

		public Vector3 (float x, float y, float z)
		{
			this.x = x;
			this.y = y;
			this.z = z;
		}

		public static Vector3 up { get { return new Vector3 (0, 1, 0); } }

		public static Vector3 operator * (Vector3 a, float d)
		{
			return new Vector3 (a.x * d, a.y * d, a.z * d);
		}

		public static Vector3 operator + (Vector3 a, Vector3 b)
		{
			return new Vector3 (a.x + b.x, a.y + b.y, a.z + b.z);
		}
	}

	public static class Time
	{
		public static float timeScale = 1;
		public static float deltaTime;
	}

	public static class Random
	{
		static readonly System.Random random = new System.Random ();

		public static int Range (int min, int max)
		{
			return random.Next (min, max);
		}
	}

	public static class Debug
	{
		public static void Log (object message)
		{
			System.Console.WriteLine ("Log: " + message);
		}
	}

	public static class PlayerPrefs
	{
		/// <summary>
		/// Values live only in memory for this process, unlike Unity, which saves PlayerPrefs
		/// between runs.
		/// </summary>
		static readonly Dictionary<string, object> values = new Dictionary<string, object> ();

		public static int GetInt (string key, int defaultValue = 0)
		{
			return values.TryGetValue (key, out object value) && value is int i ? i : defaultValue;
		}

		public static void SetInt (string key, int value)
		{
			values [key] = value;
		}

		public static void SetFloat (string key, float value)
		{
			values [key] = value;
		}

		public static void DeleteAll ()
		{
			values.Clear ();
		}
	}

	public static class Input
	{
		public static bool GetKeyDown (KeyCode key)
		{
			return Engine.down.Contains (key);
		}
	}

	public static class Application
	{
		/// <summary>
		/// Counts scenes in the order they were first loaded, unlike Unity, which numbers them by
		/// the build settings.
		/// </summary>
		public static int loadedLevel { get { return Engine.scenes.IndexOf (Engine.scene); } }

		public static void OpenURL (string url)
		{
			System.Console.WriteLine ("Application.OpenURL: " + url);
		}

		public static void Quit ()
		{
			// Only writes a line, where a Unity player would close.
			System.Console.WriteLine ("Application.Quit");
		}

		public static void LoadLevel (string name)
		{
			// The old scene's objects are destroyed at once, while Unity finishes a non-async load
			// in the next frame.
			Engine.Load (name);
		}

		public static void LoadLevel (int index)
		{
			// The index follows first-load order, as loadedLevel does, not Unity's build index.
			Engine.Load (Engine.scenes [index]);
		}
	}
}
