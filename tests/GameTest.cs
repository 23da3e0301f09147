using System;
using System.IO;
using System.Linq;
using UnityEngine;
using UnityEngine.SceneManagement;
using Xunit;

// The engine's state is static, so tests run one at a time.
[assembly: CollectionBehavior (DisableTestParallelization = true)]

/// <summary>
/// Each test starts as a new player: no objects, prefs or timers, time scale 1, the example's scene
/// builder on scene loads, and the console captured.
/// </summary>
public abstract class GameTest
{
	readonly StringWriter log = new StringWriter ();

	protected GameTest ()
	{
		Engine.Reset ();
		BCG_EnterExitManager.Instance.BCGCharacterPlayer = null;
		BCG_EnterExitManager.Instance.inVehicle = false;
		SceneManager.sceneLoaded += Scenes.Build;
		Console.SetOut (log);
	}

	protected string Log { get { return log.ToString (); } }

	protected static void Steps (float seconds)
	{
		for (int i = 0; i < Math.Round (seconds * 10); i++)
			Engine.Step (0.1f);
	}

	protected static T Find<T> () where T : Component
	{
		return UnityEngine.Object.FindObjectOfType<T> ();
	}

	protected static MenusManager LoadMenu ()
	{
		SceneManager.LoadScene (0);
		Engine.Step (0.1f);
		return Find<MenusManager> ();
	}

	protected static GamePlayManager LoadLevel (int level)
	{
		PlayerPrefs.SetInt ("LevelSelected", level);
		SceneManager.LoadScene (1);
		Engine.Step (0.1f);
		return Find<GamePlayManager> ();
	}

	protected static GameObject Make (string name, GameObject parent = null, bool active = true)
	{
		return Scenes.Make (name, parent, active);
	}

	protected static Collider Hit (string tag, string name = "Other")
	{
		return new GameObject (name) { tag = tag }.AddComponent<BoxCollider> ();
	}

	protected static void Send (Component target, string message, object argument)
	{
		target.gameObject.SendMessage (message, argument);
	}

	protected static string[] Active (params GameObject[] objects)
	{
		return objects.Where (o => o && o.activeSelf).Select (o => o.name).ToArray ();
	}
}
