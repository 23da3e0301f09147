// Stand-in for the Unity engine's player loop and its static services (Time, Input, PlayerPrefs,
// Debug, Application, Mathf, Random, scenes). Engine.Step is the one call Unity has no public name
// for: the host advances one frame with it, as Unity's own loop would.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using UnityEngine.SceneManagement;

namespace UnityEngine
{
	public static class Engine
	{
		class Timer
		{
			public MonoBehaviour owner;
			public IEnumerator routine;
			public string method;
			public double due;
			public int frame;
		}

		static List<Timer> timers = new List<Timer> ();
		static double now;
		static int frame;
		internal static KeyCode[] keysDown = new KeyCode [0];

		// One frame of the given seconds: Awake, then Start, then Update, then the Invoke calls and
		// coroutines that are due in scaled time.
		public static void Step (float seconds, params KeyCode[] keys)
		{
			frame++;
			keysDown = keys;
			Time.deltaTime = seconds * Time.timeScale;
			now += Time.deltaTime;
			SceneManager.Advance ();
			foreach (MonoBehaviour b in Running ().Where (b => !b.awoken))
			{
				b.awoken = true;
				Call (b, "Awake", null);
			}
			foreach (MonoBehaviour b in Running ().Where (b => b.awoken && !b.started && b.enabled))
			{
				b.started = true;
				Call (b, "Start", null);
			}
			foreach (MonoBehaviour b in Running ().Where (b => b.started && b.enabled))
				Call (b, "Update", null);
			foreach (Timer t in timers.Where (t => t.frame < frame && t.due <= now).ToList ())
			{
				timers.Remove (t);
				if (!t.owner)
					continue;
				if (t.routine == null)
					Call (t.owner, t.method, null);
				else if (t.owner.gameObject.activeInHierarchy)
					Resume (t.owner, t.routine);
			}
			keysDown = new KeyCode [0];
		}

		// Back to a new player: no objects, timers, saved prefs or scene handlers, time scale 1.
		public static void Reset ()
		{
			foreach (GameObject g in GameObject.live.ToList ())
				g.DestroyTree ();
			timers.Clear ();
			PlayerPrefs.DeleteAll ();
			SceneManager.Reset ();
			Time.timeScale = 1;
			Application.quitRequested = false;
		}

		// Behaviours whose object is live and active in the hierarchy, checked again as each is called.
		static IEnumerable<MonoBehaviour> Running ()
		{
			return GameObject.live.ToList ().SelectMany (g => g.components.OfType<MonoBehaviour> ().ToList ())
				.Where (b => b && b.gameObject.activeInHierarchy);
		}

		internal static void Call (MonoBehaviour target, string method, object argument)
		{
			MethodInfo m = target.GetType ().GetMethod (method, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
			if (m != null)
				m.Invoke (target, BindingFlags.DoNotWrapExceptions, null, m.GetParameters ().Length == 0 ? null : new [] { argument }, null);
		}

		internal static void Schedule (MonoBehaviour owner, IEnumerator routine, string method, float delay)
		{
			timers.Add (new Timer { owner = owner, routine = routine, method = method, due = now + delay, frame = frame });
		}

		// Runs a coroutine up to its next yield and waits for what it yielded.
		internal static void Resume (MonoBehaviour owner, IEnumerator routine)
		{
			if (!routine.MoveNext ())
				return;
			WaitForSeconds wait = routine.Current as WaitForSeconds;
			Schedule (owner, routine, null, wait == null ? 0 : wait.seconds);
		}
	}

	public static class Time
	{
		public static float timeScale = 1;
		public static float deltaTime;
	}

	public enum KeyCode { Escape }

	public static class Input
	{
		public static bool GetKeyDown (KeyCode key) { return Array.IndexOf (Engine.keysDown, key) >= 0; }
	}

	public static class PlayerPrefs
	{
		static Dictionary<string, int> ints = new Dictionary<string, int> ();

		public static int GetInt (string key, int defaultValue = 0)
		{
			int value;
			return ints.TryGetValue (key, out value) ? value : defaultValue;
		}

		public static void SetInt (string key, int value) { ints [key] = value; }
		public static void DeleteAll () { ints.Clear (); }
	}

	public static class Debug
	{
		public static void Log (object message) { Console.WriteLine (message); }
	}

	public static class Application
	{
		public static bool quitRequested;

		public static void Quit () { quitRequested = true; }
		public static void OpenURL (string url) { Console.WriteLine ("OpenURL: " + url); }
	}

	public static class Mathf
	{
		public static float Clamp01 (float value) { return Math.Clamp (value, 0f, 1f); }
	}

	public static class Random
	{
		static System.Random random = new System.Random ();

		public static int Range (int min, int max) { return random.Next (min, max); }

		public static Vector3 insideUnitSphere
		{
			get
			{
				Vector3 v;
				do
					v = new Vector3 ((float)random.NextDouble () * 2 - 1, (float)random.NextDouble () * 2 - 1, (float)random.NextDouble () * 2 - 1);
				while (v.magnitude > 1);
				return v;
			}
		}
	}

	public class WaitForSeconds
	{
		internal float seconds;

		public WaitForSeconds (float seconds) { this.seconds = seconds; }
	}

	public class HeaderAttribute : Attribute
	{
		public HeaderAttribute (string header) { }
	}

	public class TooltipAttribute : Attribute
	{
		public TooltipAttribute (string tooltip) { }
	}

	public class AsyncOperation
	{
		internal int sceneIndex;
		public float progress { get; internal set; }
		public bool isDone { get; internal set; }
	}

	public static class RenderSettings
	{
		public static Material skybox;
	}
}

namespace UnityEngine.SceneManagement
{
	public struct Scene
	{
		public int buildIndex;
		public string name;
	}

	public enum LoadSceneMode { Single }

	public static class SceneManager
	{
		// The build settings' scene list.
		public static string[] scenesInBuild = { "MainMenu", "Gameplay" };
		static Scene active;
		static AsyncOperation loading;

		public static event Action<Scene, LoadSceneMode> sceneLoaded;

		public static Scene GetActiveScene () { return active; }

		public static void LoadScene (string sceneName) { LoadScene (Array.IndexOf (scenesInBuild, sceneName)); }

		// Destroys the current scene's objects, then the host builds the new one on sceneLoaded.
		public static void LoadScene (int sceneBuildIndex)
		{
			foreach (GameObject g in GameObject.live.ToList ())
				g.DestroyTree ();
			active = new Scene { buildIndex = sceneBuildIndex, name = scenesInBuild [sceneBuildIndex] };
			if (sceneLoaded != null)
				sceneLoaded (active, LoadSceneMode.Single);
		}

		public static AsyncOperation LoadSceneAsync (int sceneBuildIndex)
		{
			loading = new AsyncOperation { sceneIndex = sceneBuildIndex };
			return loading;
		}

		// Each frame the load gets further; at 0.9 the scene switches and the operation is done.
		internal static void Advance ()
		{
			if (loading == null)
				return;
			AsyncOperation operation = loading;
			operation.progress = Math.Min (0.9f, operation.progress + 0.225f);
			if (operation.progress < 0.9f)
				return;
			loading = null;
			LoadScene (operation.sceneIndex);
			operation.isDone = true;
		}

		internal static void Reset ()
		{
			sceneLoaded = null;
			loading = null;
			active = new Scene ();
		}
	}
}
