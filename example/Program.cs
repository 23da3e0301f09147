/*
 * Plays one pass through the game with no player: Scenes.Build is registered so each scene load
 * builds its objects, then calls on the menu and gameplay scripts alternate with Engine.Step
 * frames, and the active screens are printed after each action. The path runs from the main menu
 * through the vehicle browser and an asynchronous load of level 1. It then dismisses the objective
 * and rams the enemy down to zero hit points. It ends by waiting for level completion and opening
 * the next level.
 */
using System;
using System.Linq;
using UnityEngine;
using UnityEngine.SceneManagement;

/// <summary>
/// The start: does the engine's part (scenes, frames, triggers and taps) and plays the game's main
/// path once, printing what a player would see after each action.
/// </summary>
public static class Program
{
	/// <summary>
	/// Each frame is 0.1 s scaled by Time.timeScale, so at scale 1 the Frames (31) below is 3.1 s
	/// of game time.
	/// </summary>
	static void Frames (int count)
	{
		for (int i = 0; i < count; i++)
			Engine.Step (0.1f);
	}

	static string Shown (params GameObject[] screens)
	{
		// The implicit bool skips destroyed objects, and activeInHierarchy skips one that is
		// hidden through an inactive parent.
		return "shown: " + string.Join (", ", screens.Where (s => s && s.activeInHierarchy).Select (s => s.name));
	}

	public static string Objective (GamePlayManager game)
	{
		// Child 1 is ObjectiveText because Scenes.Gameplay adds ObjectiveTitle first.
		return game.objectivePanel.transform.GetChild (1).GetComponent<UnityEngine.UI.Text> ().text;
	}

	public static void Main ()
	{
		// Needed before the first load: LoadScene raises sceneLoaded at once, and without this
		// handler nothing is built and the lookups below give null.
		SceneManager.sceneLoaded += Scenes.Build;
		SceneManager.LoadScene ("MainMenu");
		Frames (1);
		MenusManager menus = UnityEngine.Object.FindObjectOfType<MenusManager> ();
		GameObject[] menuScreens = { menus.mainMenu, menus.characterSelectionMenu, menus.levelSelectionMenu, menus.loadingCanvas, menus.quitPanel };
		Console.WriteLine ("Main menu: " + Shown (menuScreens));

		menus.PlayButtonPressed ();
		Console.WriteLine ("Play: " + Shown (menuScreens));
		menus.BackToCharacterSelection ();
		Frames (1);
		CharacterSelection browser = UnityEngine.Object.FindObjectOfType<CharacterSelection> ();
		Console.WriteLine ("Vehicles: " + Shown (menuScreens) + "; vehicle " + browser.playerName.text);
		browser.ToggleRight ();
		Console.WriteLine ("Right: vehicle " + browser.playerName.text);
		browser.SelectCharacter ();
		menus.CharacterSelectionPressed ();
		Console.WriteLine ("Select: CharacterSelected " + PlayerPrefs.GetInt ("CharacterSelected") + "; " + Shown (menuScreens));

		PreLoader loader = menus.loadingCanvas.GetComponent<PreLoader> ();
		menus.LevelLoad (0);
		loader.LoadSceneAsynchronously (1);
		Console.WriteLine ("Level 1: " + Shown (menuScreens) + "; loading " + loader.loadingText.text);
		// SceneManager.Advance adds 0.225 progress a frame and switches at 0.9, the fourth frame
		// after a LoadSceneAsync call; the cap of 20 ends the wait otherwise.
		for (int i = 0; i < 20 && SceneManager.GetActiveScene ().buildIndex != 1; i++)
		{
			Frames (1);
			// The switch destroys the menu scene, loader included, after which it tests false.
			if (loader)
				Console.WriteLine ("Loading " + loader.loadingText.text);
		}

		GamePlayManager game = UnityEngine.Object.FindObjectOfType<GamePlayManager> ();
		Console.WriteLine ("Scene " + SceneManager.GetActiveScene ().name + " up: " + Shown (game.fpsCanvas, game.objectivePanel) + "; " + game.currencyText.text);
		Frames (31);
		Console.WriteLine ("Objective: " + Objective (game) + " [" + game.enemyCountText.text + "]; " + Shown (game.fpsCanvas, game.objectivePanel));
		game.ObjectiveOkayPressed ();
		Console.WriteLine ("Okay: " + Shown (game.fpsCanvas, game.objectivePanel));

		EnemyDamage enemy = UnityEngine.Object.FindObjectOfType<EnemyDamage> ();
		Collider playerCar = game.mainCamera.playerCar.GetComponent<Collider> ();
		for (int i = 0; i < 10 && enemy.hp > 0; i++)
		{
			// Each script on EnemyBody gets OnTriggerEnter with the player car's collider, in
			// place of a physics contact.
			enemy.gameObject.SendMessage ("OnTriggerEnter", playerCar);
			Frames (1);
			Console.WriteLine ("Ram: enemy damage " + enemy.healthFillImage.fillAmount.ToString ("0.0") + (enemy.smoke.activeSelf ? ", smoking" : ""));
		}
		Console.WriteLine ("Taken down: enemies " + game.enemyCountText.text);
		for (int i = 0; i < 100 && !game.levelCompletedPanel.activeSelf; i++)
			Frames (1);
		Console.WriteLine ("Enemy car shown: " + enemy.transform.parent.gameObject.activeSelf + "; " + Shown (game.levelCompletedPanel) + "; " + game.currencyText.text
			+ "; " + game.xpLevelText.text + "; LevelsUnlocked " + PlayerPrefs.GetInt ("LevelsUnlocked"));

		game.NextButtonOnLevelCompleted ();
		Frames (32);
		// Looked up again because a scene load destroys every live object, the old manager
		// included.
		game = UnityEngine.Object.FindObjectOfType<GamePlayManager> ();
		Console.WriteLine ("Next: level " + (game.levelSelected + 1) + "; objective: " + Objective (game) + " [" + game.enemyCountText.text + "]");
	}
}
