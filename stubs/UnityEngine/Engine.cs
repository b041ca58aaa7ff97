// Stand-in for the Unity engine, not Unity itself: runs the frames of the live objects, loads
// scenes through the host's loader, and holds the input, time and platform that the host sets.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine {

	public static class Engine {

		// Builds the objects of the named scene; set by the host.
		public static Action<string> sceneLoader;
		internal static List<GameObject> objects = new List<GameObject>();
		static HashSet<Component> started = new HashSet<Component>();

		// A fresh engine at the named scene: no objects kept, no input, time at zero.
		public static void Start (string scene) {
			objects.Clear ();
			started.Clear ();
			Input.Clear ();
			Time.timeScale = 1;
			Time.time = 0;
			Application.quitCalled = false;
			Screen.orientation = ScreenOrientation.Unknown;
			Load (scene);
		}

		// Start once on each live behaviour, then FixedUpdate and Update on all; a level asked
		// for loads at the end.
		public static void Frame () {
			Time.deltaTime = 0.02f * Time.timeScale;
			Time.time += Time.deltaTime;
			foreach (MonoBehaviour behaviour in Live ())
				if (started.Add (behaviour))
					Call (behaviour, "Start", null);
			foreach (MonoBehaviour behaviour in Live ())
				Call (behaviour, "FixedUpdate", null);
			foreach (MonoBehaviour behaviour in Live ())
				Call (behaviour, "Update", null);
			Input.pressed.Clear ();
			if (Application.nextLevel != null)
				Load (Application.nextLevel);
		}

		static List<MonoBehaviour> Live () {
			return objects.Where (owner => owner.activeInHierarchy).SelectMany (owner => owner.components.OfType<MonoBehaviour> ()).ToList ();
		}

		static void Load (string scene) {
			Application.nextLevel = null;
			objects.RemoveAll (owner => !owner.kept);
			Application.loadedLevelName = scene;
			sceneLoader (scene);
		}

		// Scripts' messages are private methods, found by name as Unity does.
		internal static void Call (object target, string method, object value) {
			MethodInfo found = target.GetType ().GetMethod (method, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
			if (found != null)
				found.Invoke (target, found.GetParameters ().Length == 0 ? null : new object[] { value });
		}
	}

	public static class Application {

		public static bool isMobilePlatform;
		public static string loadedLevelName { get; internal set; }
		// Set once Quit is called: the host ends the program.
		public static bool quitCalled { get; internal set; }
		internal static string nextLevel;

		public static void Quit () {
			quitCalled = true;
		}

		// Takes effect at the end of the frame.
		public static void LoadLevel (string name) {
			nextLevel = name;
		}
	}

	public enum ScreenOrientation { Unknown, LandscapeLeft = 3 }

	public static class Screen {

		public static ScreenOrientation orientation;
	}

	public enum KeyCode { Escape }

	// Keys by their names in lower case ("space", "escape"), axes and the accelerometer.
	public static class Input {

		public static Vector3 acceleration;
		static HashSet<string> held = new HashSet<string>();
		internal static HashSet<string> pressed = new HashSet<string>();
		static Dictionary<string, float> axes = new Dictionary<string, float>();

		public static void SetKey (string name, bool down) {
			if (!down)
				held.Remove (name);
			else if (held.Add (name))
				pressed.Add (name);
		}

		public static void SetAxis (string name, float value) {
			axes[name] = value;
		}

		internal static void Clear () {
			held.Clear ();
			pressed.Clear ();
			axes.Clear ();
			acceleration = new Vector3 ();
		}

		// True only in the first frame that the key is held.
		public static bool GetKeyDown (KeyCode key) {
			return pressed.Contains (key.ToString ().ToLower ());
		}

		public static bool GetKey (string name) {
			return held.Contains (name);
		}

		public static float GetAxis (string name) {
			float value;
			axes.TryGetValue (name, out value);
			return value;
		}
	}

	public static class Time {

		public static float timeScale = 1;
		public static float time { get; internal set; }
		public static float deltaTime { get; internal set; }
	}

	public static class Debug {

		public static void Log (object message) {
			Console.WriteLine (message);
		}
	}
}
