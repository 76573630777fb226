// Stand-in for the Unity engine (not the engine itself): the host loop that loads scenes and runs
// frames, and the engine's static services that the scripts call.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using UnityEngine.SceneManagement;

namespace UnityEngine
{
	/// <summary>
	/// The host part: the start opens a scene, runs frames and presses keys through it.
	/// </summary>
	public static class Engine
	{
		internal class Routine
		{
			public MonoBehaviour owner;
			public IEnumerator body;
			public double due;
			public int frame;
			public bool dead;
		}

		public const float Step = 0.02f;
		public static bool quit;
		internal static readonly List<GameObject> objects = new List<GameObject>();
		internal static readonly List<MonoBehaviour> scripts = new List<MonoBehaviour>();
		internal static readonly List<Routine> routines = new List<Routine>();
		internal static readonly List<KeyValuePair<Object, double>> destroys = new List<KeyValuePair<Object, double>>();
		internal static double clock;
		internal static string pending;
		internal static AsyncOperation pendingOp;
		static int frame;
		static KeyCode? pressed;

		/// <summary>
		/// What a player sees or hears outside the screen's texts: one line on standard output.
		/// </summary>
		public static void Say(string line) { Console.WriteLine(line); }

		public static void Press(KeyCode key) { pressed = key; }

		/// <summary>
		/// Every live object, shown or hidden, in the order they were made.
		/// </summary>
		public static GameObject[] Objects { get { return objects.ToArray(); } }

		/// <summary>
		/// Loads a scene now: every object not kept goes, the scene's builder runs, then Awake.
		/// </summary>
		public static void Open(string scene)
		{
			pending = null;
			pendingOp = null;
			foreach (GameObject g in objects.ToArray())
				if (!g.kept) Kill(g);
			SceneManager.ActiveScene = scene;
			RenderSettings.skybox = null;
			RenderSettings.ambientLight = default(Color);
			SceneManager.Builders[scene]();
			foreach (MonoBehaviour s in scripts.ToArray())
				if (!s.awoken && s)
				{
					s.awoken = true;
					s.Call("Awake", new object[0]);
				}
			Sweep();
		}

		/// <summary>
		/// One frame; true when a scene loaded at its end, so that its scripts have not started yet.
		/// </summary>
		public static bool Frame()
		{
			frame++;
			Time.deltaTime = Step * Time.timeScale;
			clock += Time.deltaTime;
			Time.time = (float)clock;
			Input.down = pressed;
			pressed = null;
			foreach (MonoBehaviour s in scripts.ToArray())
				if (!s.started && s.isActiveAndEnabled)
				{
					s.started = true;
					s.Call("Start", new object[0]);
				}
			foreach (MonoBehaviour s in scripts.ToArray())
				if (s.started && s.isActiveAndEnabled) s.Call("Update", new object[0]);
			foreach (Routine r in routines.ToArray())
				if (!r.dead && r.owner && frame > r.frame && clock + 1e-6 >= r.due) Advance(r);
			routines.RemoveAll(r => r.dead || !r.owner);
			Input.down = null;
			bool load = pending != null && (pendingOp == null || pendingOp.allowSceneActivation);
			if (load)
				Open(pending);
			Sweep();
			return load;
		}

		/// <summary>
		/// A fresh engine: no objects, coroutines, pending loads, time or PlayerPrefs.
		/// </summary>
		public static void Reset()
		{
			foreach (GameObject g in objects.ToArray())
				Kill(g);
			routines.Clear();
			destroys.Clear();
			pending = null;
			pendingOp = null;
			pressed = null;
			quit = false;
			clock = 0;
			Time.time = 0;
			Time.timeScale = 1f;
			AudioListener.volume = 1f;
			PlayerPrefs.DeleteAll();
			EasyMobile.AdManager.Reset();
			GoogleMobileAds.Api.RewardBasedVideoAd.Reset();
		}

		internal static void Advance(Routine r)
		{
			try
			{
				if (!r.body.MoveNext())
				{
					r.dead = true;
					return;
				}
			}
			catch (Exception e)
			{
				Debug.Log(e);
				r.dead = true;
				return;
			}
			WaitForSeconds wait = r.body.Current as WaitForSeconds;
			r.frame = frame;
			r.due = clock + (wait == null ? 0 : wait.seconds);
		}

		static void Sweep()
		{
			foreach (KeyValuePair<Object, double> d in destroys.ToArray())
				if (clock + 1e-6 >= d.Value)
				{
					destroys.Remove(d);
					Kill(d.Key);
				}
		}

		static void Kill(Object o)
		{
			if (!o)
				return;
			GameObject g = o as GameObject;
			Component[] parts = ReferenceEquals(g, null) ? new[] { (Component)o } : g.components.ToArray();
			foreach (MonoBehaviour s in parts.OfType<MonoBehaviour>())
				if (s.awoken) s.Call("OnDestroy", new object[0]);
			o.destroyed = true;
			foreach (Component c in parts)
				c.destroyed = true;
			if (!ReferenceEquals(g, null))
				objects.Remove(g);
			else
				parts[0].gameObject.components.Remove(parts[0]);
			scripts.RemoveAll(s => s.destroyed);
		}
	}

	public class AsyncOperation
	{
		public bool allowSceneActivation = true;
	}

	public static class Application
	{
		public static string productName = string.Empty;
		public static string identifier = string.Empty;

		/// <summary>
		/// The scene loads at the end of this frame.
		/// </summary>
		public static void LoadLevel(string name)
		{
			Engine.pending = name;
			Engine.pendingOp = null;
		}

		/// <summary>
		/// The scene loads at the end of the first frame in which allowSceneActivation is true.
		/// </summary>
		public static AsyncOperation LoadLevelAsync(string name)
		{
			LoadLevel(name);
			return Engine.pendingOp = new AsyncOperation();
		}

		public static void OpenURL(string url) { Engine.Say("web page opens: " + url); }

		public static void Quit()
		{
			Engine.Say("the game quits");
			Engine.quit = true;
		}
	}

	/// <summary>
	/// In memory; the start reads them from a file and writes them back with Load and Save.
	/// </summary>
	public static class PlayerPrefs
	{
		static readonly Dictionary<string, object> prefs = new Dictionary<string, object>();

		public static int GetInt(string key, int defaultValue = 0)
		{
			object v;
			return prefs.TryGetValue(key, out v) && v is int ? (int)v : defaultValue;
		}

		public static void SetInt(string key, int value) { prefs[key] = value; }

		public static float GetFloat(string key)
		{
			object v;
			return prefs.TryGetValue(key, out v) && v is float ? (float)v : 0f;
		}

		public static void SetFloat(string key, float value) { prefs[key] = value; }

		public static void DeleteAll() { prefs.Clear(); }

		public static void Load(string path)
		{
			if (!File.Exists(path))
				return;
			foreach (string[] f in File.ReadAllLines(path).Select(l => l.Split('\t')).Where(f => f.Length == 3))
			{
				if (f[1] == "int")
					SetInt(f[0], int.Parse(f[2], CultureInfo.InvariantCulture));
				else
					SetFloat(f[0], float.Parse(f[2], CultureInfo.InvariantCulture));
			}
		}

		public static void Save(string path)
		{
			File.WriteAllLines(path, prefs.Select(p => p.Key + "\t" + (p.Value is int ? "int" : "float") + "\t"
				+ Convert.ToString(p.Value, CultureInfo.InvariantCulture)));
		}
	}

	public static class Time
	{
		public static float time, deltaTime;
		public static float timeScale = 1f;
	}

	public enum KeyCode { Escape }

	public static class Input
	{
		internal static KeyCode? down;

		/// <summary>
		/// True in the one frame after the start pressed the key.
		/// </summary>
		public static bool GetKeyDown(KeyCode key) { return down == key; }
	}

	public static class Screen
	{
		public static int sleepTimeout;
	}

	public static class SleepTimeout
	{
		public const int NeverSleep = -1;
	}

	/// <summary>
	/// The log goes to standard error, as a player's log file does, not to the screen.
	/// </summary>
	public static class Debug
	{
		public static void Log(object message) { Console.Error.WriteLine(message); }
	}

	public static class RenderSettings
	{
		public static Material skybox;
		public static Color ambientLight;
	}

	public static class AudioListener
	{
		public static float volume = 1f;
	}
}

namespace UnityEngine.SceneManagement
{
	/// <summary>
	/// Stand-in for the engine's scenes: the start registers a builder for each scene name.
	/// </summary>
	public static class SceneManager
	{
		public static readonly Dictionary<string, Action> Builders = new Dictionary<string, Action>();
		public static string ActiveScene { get; internal set; }
	}
}
