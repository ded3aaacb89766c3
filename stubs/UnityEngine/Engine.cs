// Stand-in for the Unity engine: the frame, scenes, input, physics, settings and the rest of its services.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
	// What the Unity player does with the engine: scenes that it builds, frames that it runs.
	public static class Engine
	{
		public static readonly List<GameObject> objects = new List<GameObject> ();
		public static readonly Dictionary<string, Action> scenes = new Dictionary<string, Action> ();
		public static string scene;
		public static TextWriter Out = Console.Out;
		internal static readonly List<Object> destroys = new List<Object> ();
		internal static string nextLevel;
		static HashSet<(Collider, Collider)> touching = new HashSet<(Collider, Collider)> ();
		static DateTime lastFrame = DateTime.Now;

		public static void Print (string line) => Out.WriteLine (line);

		// Takes an object and its children out of the scene, to be instantiated later.
		public static void Prefab (GameObject g)
		{
			objects.Remove (g);
			foreach (Transform c in g.transform.children)
				Prefab (c.gameObject);
		}

		// Unloads the scene and builds the named one.
		public static void Load (string name)
		{
			foreach (GameObject g in objects)
				g.destroyed = true;
			objects.Clear ();
			destroys.Clear ();
			touching.Clear ();
			nextLevel = null;
			scene = name;
			Print ("level: " + name);
			scenes[name] ();
		}

		public static void Frame ()
		{
			DateTime now = DateTime.Now;
			// At most a third of a second, as Unity's maximumDeltaTime has it.
			Time.deltaTime = Math.Min ((float)(now - lastFrame).TotalSeconds, 1 / 3f) * Time.timeScale;
			lastFrame = now;
			List<MonoBehaviour> behaviours = objects.Where (g => g.activeInHierarchy).SelectMany (g => g.components.OfType<MonoBehaviour> ()).ToList ();
			foreach (MonoBehaviour b in behaviours)
				if (!b.started && Runs (b)) {
					b.started = true;
					Call (b, "Start");
				}
			// Mouse clicks, and touches that begin, as the mouse simulation on a phone does.
			foreach (Vector2 p in Input.touches.Where (t => t.phase == TouchPhase.Began).Select (t => t.position).Concat (Input.clicks))
				objects.LastOrDefault (g => g.activeInHierarchy && g.GetComponent<GUITexture> () is GUITexture t && t.enabled && t.HitTest (p))?.Send ("OnMouseDown", new object[0], false);
			CallAll (behaviours, "Update");
			GUILayout.labels.Clear ();
			CallAll (behaviours, "OnGUI");
			Triggers ();
			foreach (Object o in destroys.ToArray ())
				Remove (o);
			destroys.Clear ();
			if (nextLevel != null)
				Load (nextLevel);
		}

		static void CallAll (List<MonoBehaviour> behaviours, string method)
		{
			foreach (MonoBehaviour b in behaviours)
				if (b.started && Runs (b))
					Call (b, method);
		}

		static bool Runs (MonoBehaviour b) => b && b.gameObject && b.enabled && b.gameObject.activeInHierarchy;

		// Calls the method, public or private, where the behaviour has it; an error is printed, as Unity logs it.
		internal static bool Call (MonoBehaviour b, string method, params object[] args)
		{
			MethodInfo m = b.GetType ().GetMethod (method, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
			if (m == null || m.GetParameters ().Length != args.Length)
				return false;
			try {
				m.Invoke (b, BindingFlags.DoNotWrapExceptions, null, args, null);
			} catch (Exception e) {
				Print ("error: " + b.GetType ().Name + "." + method + ": " + e.Message);
			}
			return true;
		}

		// OnTriggerEnter to both objects when a collider begins to touch a trigger.
		static void Triggers ()
		{
			// Only OnTriggerEnter is sent in this stub; Unity also sends OnTriggerStay and
			// OnTriggerExit.
			List<Collider> cs = Physics.Colliders ().ToList ();
			HashSet<(Collider, Collider)> now = new HashSet<(Collider, Collider)> ();
			for (int i = 0; i < cs.Count; i++)
				for (int j = i + 1; j < cs.Count; j++)
					if ((cs[i].isTrigger || cs[j].isTrigger) && Physics.Overlaps (cs[i].worldCenter, cs[i].radius, cs[j]))
						now.Add ((cs[i], cs[j]));
			foreach ((Collider a, Collider b) in now.Except (touching).ToList ()) {
				a.gameObject.Send ("OnTriggerEnter", new object[] { b }, false);
				b.gameObject.Send ("OnTriggerEnter", new object[] { a }, false);
			}
			touching = now;
		}

		static void Remove (Object o)
		{
			if (o is GameObject g) {
				foreach (Transform c in g.transform.children.ToArray ())
					Remove (c.gameObject);
				g.transform.SetParent (null);
				objects.Remove (g);
				g.destroyed = g.transform.destroyed = true;
				g.components.ForEach (c => c.destroyed = true);
			} else if (o is Component c) {
				c.gameObject.components.Remove (c);
				c.destroyed = true;
			}
		}
	}

	public enum RuntimePlatform { WindowsEditor, WindowsPlayer, Android }

	public static class Application
	{
		public static RuntimePlatform platform = RuntimePlatform.Android;
		public static bool quit;
		public static void LoadLevel (string name) => Engine.nextLevel = name;
		public static void Quit ()
		{
			quit = true;
			Engine.Print ("quit");
		}
	}

	public static class Time
	{
		public static float deltaTime, timeScale = 1;
	}

	public static class Screen
	{
		/// <summary>
		/// Fixed at 800 by 480 in this stub; in Unity these are read-only and report the real
		/// window or display size.
		/// </summary>
		public static int width = 800, height = 480;
	}

	public static class Debug
	{
		public static void Log (object message) => Engine.Print ("log: " + message);
	}

	public static class RenderSettings
	{
		public static float fogEndDistance = 300;
	}

	public enum TouchPhase { Began, Moved, Stationary, Ended, Canceled }

	public struct Touch
	{
		public Vector2 position, deltaPosition;
		public TouchPhase phase;
	}

	/// <summary>
	/// Only two keys in this stub; Unity's KeyCode names every keyboard, mouse and joystick button.
	/// </summary>
	public enum KeyCode { None, Escape }

	// Set by the start program for each frame.
	public static class Input
	{
		public static Touch[] touches = new Touch[0];
		public static readonly List<Vector2> clicks = new List<Vector2> ();
		public static readonly HashSet<int> buttonsUp = new HashSet<int> ();
		public static readonly HashSet<KeyCode> keysDown = new HashSet<KeyCode> ();
		public static readonly Dictionary<string, float> axes = new Dictionary<string, float> ();
		public static int touchCount => touches.Length;
		/// <summary>
		/// An axis never set gives 0 in this stub, unlike Unity, which throws an ArgumentException
		/// for an axis not set up in the input manager.
		/// </summary>
		public static float GetAxis (string axisName) => axes.TryGetValue (axisName, out float v) ? v : 0;
		public static bool GetMouseButtonUp (int button) => buttonsUp.Contains (button);
		public static bool GetKeyDown (KeyCode key) => keysDown.Contains (key);
	}

	public struct RaycastHit
	{
		public Vector3 point;
		public float distance;
		public Collider collider;
		public Transform transform => collider.transform;
	}

	public static class Physics
	{
		internal static IEnumerable<Collider> Colliders () => Engine.objects.Where (g => g.activeInHierarchy).SelectMany (g => g.components.OfType<Collider> ()).Where (c => c.enabled);
		internal static bool Overlaps (Vector3 p, float radius, Collider c) => Vector3.Distance (p, c.worldCenter) < radius + c.radius;

		// The nearest solid collider that the ray enters within the distance; one that holds the origin is not hit.
		public static bool Raycast (Ray ray, out RaycastHit hit, float distance)
		{
			hit = new RaycastHit ();
			foreach (Collider c in Colliders ().Where (c => !c.isTrigger)) {
				Vector3 oc = ray.origin - c.worldCenter;
				float b = Vector3.Dot (oc, ray.direction), k = oc.sqrMagnitude - c.radius * c.radius, disc = b * b - k;
				if (k <= 0 || disc < 0)
					continue;
				float t = -b - (float)Math.Sqrt (disc);
				if (t >= 0 && t <= distance && (hit.collider == null || t < hit.distance))
					hit = new RaycastHit { point = ray.origin + ray.direction * t, distance = t, collider = c };
			}
			return hit.collider != null;
		}
	}

	// Kept in a file, so that a save lasts to the next run.
	public static class PlayerPrefs
	{
		public static string file = "PlayerPrefs.txt";
		static Dictionary<string, string> values;
		static string loaded;

		static Dictionary<string, string> Values ()
		{
			if (loaded != file) {
				loaded = file;
				values = File.Exists (file) ? File.ReadAllLines (file).Select (l => l.Split ('\t', 2)).ToDictionary (p => p[0], p => p[1]) : new Dictionary<string, string> ();
			}
			return values;
		}

		static string Get (string key) => Values ().TryGetValue (key, out string v) ? v : "";

		static void Set (string key, object value)
		{
			Values ()[key] = Convert.ToString (value, CultureInfo.InvariantCulture);
			// Every set rewrites the whole file at once; Unity keeps changes in memory and writes
			// them on quit or on PlayerPrefs.Save.
			File.WriteAllLines (file, values.Select (p => p.Key + "\t" + p.Value));
		}

		public static int GetInt (string key) => int.TryParse (Get (key), NumberStyles.Integer, CultureInfo.InvariantCulture, out int v) ? v : 0;
		public static float GetFloat (string key) => float.TryParse (Get (key), NumberStyles.Float, CultureInfo.InvariantCulture, out float v) ? v : 0;
		public static string GetString (string key) => Get (key);
		public static void SetInt (string key, int value) => Set (key, value);
		public static void SetFloat (string key, float value) => Set (key, value);
		public static void SetString (string key, string value) => Set (key, value);
	}

	// The assets in the Resources folder beside the program, found by name.
	public static class Resources
	{
		public static Object Load (string path)
		{
			string dir = Path.Combine (AppContext.BaseDirectory, "Resources");
			// Only files directly in the folder match, and an empty Object or Font comes back; in
			// Unity the path may name subfolders and the asset itself is loaded.
			string f = Directory.Exists (dir) ? Directory.GetFiles (dir).FirstOrDefault (p => Path.GetFileNameWithoutExtension (p) == path) : null;
			if (f == null)
				return null;
			return Path.GetExtension (f) == ".ttf" ? new Font { name = path } : new Object { name = path };
		}
	}

	public class GUIStyleState
	{
		public Color textColor;
	}

	public class GUIStyle
	{
		public Font font;
		public GUIStyleState normal = new GUIStyleState ();
	}

	// Collects the labels of the frame, which the start program shows.
	public static class GUILayout
	{
		public static readonly List<string> labels = new List<string> ();
		/// <summary>
		/// Layout calls do nothing in this stub; Unity places the following controls inside the
		/// area or vertical group.
		/// </summary>
		public static void BeginArea (Rect screenRect) { }
		public static void BeginVertical () { }
		public static void Label (string text, GUIStyle style) => labels.Add (text);
		public static void EndVertical () { }
		public static void EndArea () { }
	}
}
