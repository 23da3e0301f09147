/*
 * Builds each scene's objects in code when SceneManager raises sceneLoaded: build index 0 gets the
 * menu objects and any other index the gameplay objects. Make creates a named object, parents it
 * and sets its active flag, and Label adds a Text to such an object. The script fields are filled
 * by hand, and panels that start hidden are made inactive.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

/// <summary>
/// Does the engine's part of loading a scene: builds the game's two scenes in code, with only the
/// objects, components and fields that their scripts use. Art is a blank placeholder.
/// </summary>
public static class Scenes
{
	public static void Build (Scene scene, LoadSceneMode mode)
	{
		// scenesInBuild holds two names, so any index but 0 means Gameplay.
		if (scene.buildIndex == 0)
			MainMenu ();
		else
			Gameplay ();
	}

	/// <summary>
	/// The parent is set before the active flag; an inactive object stays in the live list, but
	/// Engine.Step runs none of its scripts, and FindObjectOfType and GameObject.Find skip it and
	/// its children.
	/// </summary>
	public static GameObject Make (string name, GameObject parent = null, bool active = true)
	{
		GameObject made = new GameObject (name);
		if (parent != null)
			made.transform.SetParent (parent.transform);
		made.SetActive (active);
		return made;
	}

	static Text Label (string name, GameObject parent = null)
	{
		return Make (name, parent).AddComponent<Text> ();
	}

	static void MainMenu ()
	{
		MenusManager menus = Make ("MenusManager").AddComponent<MenusManager> ();
		menus.gameObject.AddComponent<AudioSource> ();
		menus.buttonSound = new AudioClip { name = "ButtonSound" };
		menus.mainMenu = Make ("MainMenu");
		menus.characterSelectionMenu = Make ("VehicleBrowser");
		menus.levelSelectionMenu = Make ("LevelMenu");
		menus.loadingCanvas = Make ("LoadingScreen");
		menus.quitPanel = Make ("QuitPanel");
		menus.mainMenuChase = Make ("MainMenuChase");
		menus.rcc_Camera = Make ("MenuCamera");
		menus.cutScenes = new [] { Make ("CutScene1", null, false) };
		menus.levels = new GameObject [10];
		menus.unlockedLevels = new Sprite [10];
		// Ten level buttons under LevelMenu, each a Button that starts not interactable, with an
		// Image; unlockedLevels [i] is the sprite for levels [i].
		for (int i = 0; i < 10; i++)
		{
			menus.levels [i] = Make ("LevelButton" + (i + 1), menus.levelSelectionMenu);
			menus.levels [i].AddComponent<Button> ().interactable = false;
			menus.levels [i].AddComponent<Image> ();
			menus.unlockedLevels [i] = new Sprite { name = "Unlocked" + (i + 1) };
		}

		// The three vehicles become children of Vehicles in this order, so child 0 is Metal.
		CharacterSelection browser = Make ("Vehicles", menus.characterSelectionMenu).AddComponent<CharacterSelection> ();
		foreach (string vehicle in new [] { "Metal", "LowRider", "Speedster" })
			Make (vehicle, browser.gameObject);
		browser.buttonClickSound = Make ("ClickSound", menus.characterSelectionMenu, false);
		browser.selectButton = Make ("SelectButton", menus.characterSelectionMenu);
		browser.unlockAllButton = Make ("UnlockAllButton", menus.characterSelectionMenu);
		browser.playerName = Label ("VehicleName", menus.characterSelectionMenu);

		// PreLoader sits on the LoadingScreen object itself, where Program finds it through
		// menus.loadingCanvas.
		PreLoader preLoader = menus.loadingCanvas.AddComponent<PreLoader> ();
		preLoader.slider = Make ("LoadingSlider", menus.loadingCanvas).AddComponent<Slider> ();
		preLoader.loadingText = Label ("LoadingText", menus.loadingCanvas);

		Make ("Store").AddComponent<IAPManager> ();
	}

	static void Gameplay ()
	{
		GamePlayManager game = Make ("GamePlayManager").AddComponent<GamePlayManager> ();
		game.gameObject.AddComponent<AudioSource> ();
		game.buttonClickAudio = new AudioClip { name = "ButtonClick" };
		game.levelCompletedAudio = new AudioClip { name = "LevelCompleted" };
		game.levelFailedAudio = new AudioClip { name = "LevelFailed" };
		game.mySky = new [] { new Material { name = "DaySky" }, new Material { name = "NightSky" } };

		game.fpsCanvas = Make ("Controls");
		game.currencyText = Label ("Currency", game.fpsCanvas);
		game.enemyCountText = Label ("EnemyCount", game.fpsCanvas);
		game.steeringAssistanceButton = Make ("SteeringAssistanceButton", game.fpsCanvas, false);

		game.pausePanel = Make ("PausePanel", null, false);
		// ObjectiveTitle must stay the first child, because Program.Objective reads the Text of
		// child 1.
		game.objectivePanel = Make ("ObjectivePanel", null, false);
		Make ("ObjectiveTitle", game.objectivePanel);
		Label ("ObjectiveText", game.objectivePanel);
		game.levelFailedPanel = Make ("LevelFailedPanel", null, false);
		game.levelCompletedPanel = Make ("LevelCompletedPanel", null, false);
		// The earnings label is a child of LevelCompletedPanel, so it is not active in the
		// hierarchy until that panel is shown.
		game.xpLevelText = Label ("TotalEarned", game.levelCompletedPanel);
		game.purchasePanel = Make ("PurchasePanel", null, false);
		game.settingsPanel = Make ("SettingsPanel", null, false);
		game.rewardedPanel = Make ("RewardedPanel", null, false);
		game.successEffect = Make ("SuccessEffect", null, false);

		// Tagged Player with a BoxCollider; Program passes this collider to the enemy's
		// OnTriggerEnter.
		GameObject playerCar = Make ("PoliceCar");
		playerCar.tag = "Player";
		playerCar.AddComponent<BoxCollider> ();
		// The inner Make runs first, so Siren is an inactive child of Lights.
		Make ("Siren", Make ("Lights", playerCar), false);
		game.mainCamera = Make ("MainCamera").AddComponent<RCC_Camera> ();
		game.mainCamera.playerCar = playerCar;
		game.fpsController = Make ("FPSPlayer").AddComponent<BCG_FPSPlayerController> ();
		game.playerPos = Make ("StartPosition").transform;
		game.playerPos.position = new Vector3 (0, 0, 10);

		game.levels = new GameObject [10];
		// levels [0] to [9] are Level1 to Level10, all active.
		for (int i = 0; i < 10; i++)
			game.levels [i] = Make ("Level" + (i + 1));

		// The enemy sits under Level1, while its collider, EnemyDamage, health bar and inactive
		// smoke are on the child EnemyBody, so Program reaches EnemyCar as the EnemyDamage's
		// transform parent.
		GameObject enemyCar = Make ("EnemyCar", game.levels [0]);
		enemyCar.AddComponent<Rigidbody> ();
		enemyCar.AddComponent<MapMarker> ();
		GameObject enemyBody = Make ("EnemyBody", enemyCar);
		enemyBody.AddComponent<BoxCollider> ();
		EnemyDamage damage = enemyBody.AddComponent<EnemyDamage> ();
		damage.healthFillImage = Make ("EnemyHealthBar", enemyBody).AddComponent<Image> ();
		damage.smoke = Make ("Smoke", enemyBody, false);
	}
}
