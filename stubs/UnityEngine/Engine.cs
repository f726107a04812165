// Stand-in for the Unity engine's player loop and its static services (Application, Time, Input,
// PlayerPrefs, Screen, GUI, AudioListener). Engine is the part the host drives: the build list,
// the objects of the level, and one 0.02 s frame at a time. It draws nothing: GUI.DrawTexture
// prints the rectangle it is given.
using System;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine
{
	public static class Engine
	{
		public const float step = 0.02f;
		public static readonly List<KeyValuePair<string, Action>> levels = new List<KeyValuePair<string, Action>>();
		public static readonly List<GameObject> objects = new List<GameObject>();
		public static readonly SortedDictionary<string, object> prefs = new SortedDictionary<string, object>();
		public static readonly HashSet<string> keys = new HashSet<string>();
		public static bool quit;
		internal static string pending;
		internal static int wait;
		static readonly List<Action> taps = new List<Action>();
		static readonly Dictionary<string, MethodInfo> methods = new Dictionary<string, MethodInfo>();

		public static void Reset()
		{
			objects.Clear();
			prefs.Clear();
			keys.Clear();
			taps.Clear();
			quit = false;
			pending = null;
			Time.timeScale = 1;
			Screen.sleepTimeout = 0;
			Application.isLoadingLevel = false;
		}

		// Every object goes but those kept by DontDestroyOnLoad; then the level is built.
		public static void Load(string name)
		{
			objects.RemoveAll(o => !o.transform.root.gameObject.keep);
			Application.loadedLevelName = name;
			Time.timeSinceLevelLoad = 0;
			levels.Find(l => l.Key == name).Value();
			Console.WriteLine("level loaded: " + name);
		}

		// A tap or key from the host, delivered in the next frame after its Start calls.
		public static void Later(Action action) { taps.Add(action); }

		public static GameObject Find(string name, bool visible)
		{
			return objects.Find(o => o.name == name && (!visible || o.activeInHierarchy));
		}

		public static void Frame()
		{
			foreach (MonoBehaviour b in Behaviours())
				if (!b.started)
				{
					b.started = true;
					Call(b, "Start", null);
				}
			foreach (Action tap in taps.ToArray())
				tap();
			taps.Clear();
			Time.deltaTime = step * Time.timeScale;
			Time.timeSinceLevelLoad += Time.deltaTime;
			if (Time.timeScale > 0)
			{
				Broadcast("FixedUpdate");
				foreach (GameObject o in objects.ToArray())
				{
					Rigidbody r = o.rigidbody;
					if (r == null || !o.activeInHierarchy)
						continue;
					r.velocity += (new Vector3(0, -9.81f, 0) + r.force / r.mass) * step;
					o.transform.position += r.velocity * step;
					r.force = Vector3.zero;
				}
			}
			Broadcast("Update");
			Broadcast("OnGUI");
			keys.Clear();
			if (pending != null && wait-- > 0)
				Application.isLoadingLevel = true;
			else if (pending != null)
			{
				string name = pending;
				pending = null;
				Application.isLoadingLevel = false;
				Load(name);
			}
		}

		static List<MonoBehaviour> Behaviours()
		{
			List<MonoBehaviour> found = new List<MonoBehaviour>();
			foreach (GameObject o in objects.ToArray())
				if (o.activeInHierarchy)
					foreach (Component c in o.components.ToArray())
						if (c is MonoBehaviour)
							found.Add((MonoBehaviour)c);
			return found;
		}

		// Update and the like reach only behaviours that are still active when their turn comes.
		static void Broadcast(string message)
		{
			foreach (MonoBehaviour b in Behaviours())
				if (b.gameObject.activeInHierarchy)
					Call(b, message, null);
		}

		// Finds the message by name on the component's class, public or not; a script's exception
		// is printed and the frame goes on, as in Unity.
		internal static void Call(Component c, string message, object value)
		{
			string key = c.GetType().FullName + "." + message;
			MethodInfo m;
			if (!methods.TryGetValue(key, out m))
				methods[key] = m = c.GetType().GetMethod(message, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
			if (m == null)
				return;
			try
			{
				m.Invoke(c, m.GetParameters().Length == 0 ? null : new[] { value });
			}
			catch (TargetInvocationException e)
			{
				Console.WriteLine("exception in " + key + ": " + e.InnerException.Message);
			}
		}
	}

	public static class Application
	{
		public static string loadedLevelName;
		public static bool isLoadingLevel;

		public static void LoadLevel(int index) { LoadLevel(Engine.levels[index].Key); }
		public static void LoadLevel(string name) { Engine.pending = name; Engine.wait = 0; }

		// The level switches after one whole frame in which isLoadingLevel is true.
		public static void LoadLevelAsync(string name) { Engine.pending = name; Engine.wait = 1; }

		public static void Quit()
		{
			Console.WriteLine("quit");
			Engine.quit = true;
		}
	}

	public static class Time
	{
		public static float timeScale = 1;
		public static float deltaTime;
		public static float timeSinceLevelLoad;
	}

	public enum KeyCode { Escape }

	public static class Input
	{
		public static bool GetKey(string name) { return Engine.keys.Contains(name); }
		public static bool GetKey(KeyCode key) { return GetKey(key.ToString().ToLower()); }
	}

	public static class PlayerPrefs
	{
		public static int GetInt(string key) { object v; return Engine.prefs.TryGetValue(key, out v) && v is int ? (int)v : 0; }
		public static float GetFloat(string key) { object v; return Engine.prefs.TryGetValue(key, out v) && v is float ? (float)v : 0; }
		public static void SetInt(string key, int value) { Engine.prefs[key] = value; }
		public static void SetFloat(string key, float value) { Engine.prefs[key] = value; }
	}

	public static class Screen
	{
		public static int width = 1280;
		public static int height = 720;
		public static int sleepTimeout;
	}

	public static class SleepTimeout
	{
		public const int NeverSleep = -1;
	}

	public static class AudioListener
	{
		public static float volume = 1;
	}

	public enum ScaleMode { StretchToFill }

	public static class GUI
	{
		public static void DrawTexture(Rect position, Texture image, ScaleMode scaleMode)
		{
			Console.WriteLine("GUI.DrawTexture " + image.name + " (" + position.x + ", " + position.y + ", " + position.width + ", " + position.height + ")");
		}
	}
}
