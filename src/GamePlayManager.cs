/*
 * Runs one gameplay scene. Awake reads the saved character, unlocked level and selected level from
 * PlayerPrefs and activates only the chosen level object. Start then resets time, shows the saved
 * currency and opens the objective panel after a delay. ObjectiveText sets the mission text and
 * required enemy count for the selected level and moves the player car to its spawn point.
 * EnemiesCounter counts each catch, and LevelFailed, which SecurityAlarm calls, ends the run.
 * Completing a level unlocks the next one, adds currency and shows the completed panel after a
 * slowed-down pause; pause and end panels hold time at 0.0001 rather than 0.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public class GamePlayManager : MonoBehaviour {

	[Header("Game mechanics")]
	public int playerIndex;
	public int levelIndex;
	public int levelSelected;
	/// <summary>
	/// Caught enemies so far; reset to 0 in Start and compared against totalEnemies, which
	/// ObjectiveText sets per level.
	/// </summary>
	public int enemyCounter;
	public int totalEnemies;
	public Text currencyText;
	public Text enemyCountText;
	public RCC_Camera mainCamera;
	public BCG_FPSPlayerController fpsController;
	public Transform playerPos;
	public GameObject fpsCanvas;
	public GameObject changeCameraButton,pauseButton,steeringAssistanceButton;
	public GameObject successEffect;
	/// <summary>
	/// Skybox materials; ObjectiveText picks one at random, so this needs at least one entry.
	/// </summary>
	public Material[] mySky;
	/// <summary>
	/// One root object per level, indexed by the saved "LevelSelected" value; LevelSelection leaves
	/// only that entry active.
	/// </summary>
	public GameObject[] levels;

	[Header("Panels")]
	public GameObject pausePanel;
	public GameObject objectivePanel;
	public GameObject levelFailedPanel;
	public GameObject levelCompletedPanel;
	public GameObject hintPanel;
	public GameObject purchasePanel;
	public GameObject settingsPanel;
	public GameObject optionsPanel;
	public GameObject customizationPanel;
	public GameObject rewardedPanel;


	[Header("Audios")]
	public AudioClip	buttonClickAudio;
	public AudioClip	levelCompletedAudio;
	public AudioClip	levelFailedAudio;
	public bool			isMusicOn;

	[Header("Level completed stuff")]
	public Text			xpLevelText;
	public int 			xpLevelCompleted;
	/// <summary>
	/// Currency loaded from "RespectEarned" in Start; ParkingTrigger subtracts pickup prices from
	/// it in memory, and RespectEarned adds the level reward to whatever it holds at that moment.
	/// </summary>
	public int			previousXpLevel;

	AudioSource audio;
	Text objText;

	Transform playerTransform;

	void Awake()
	{
		playerIndex = PlayerPrefs.GetInt ("CharacterSelected");
		levelIndex = PlayerPrefs.GetInt ("LevelsUnlocked", 0);
		levelSelected = PlayerPrefs.GetInt ("LevelSelected", 0);
		// LevelSelection runs in Awake, so the selected level is active before Start positions the
		// car and shows the objective.
		LevelSelection ();
	}

	// Use this for initialization
	void Start ()
	{
		// Resetting to 1 undoes the 0.0001 or 0.2 scale left by the pause or end panels when this
		// scene is reloaded by RestartGame or NextButtonOnLevelCompleted.
		Time.timeScale = 1;
		
		PlayerPrefs.GetInt ("RemoveAds", 0);
		PlayerPrefs.SetInt ("BackToMain", 1);

		// The objective panel's second child must carry a Text component; ObjectiveText writes the
		// mission there.
		objText = objectivePanel.transform.GetChild (1).GetComponent<Text> ();

		enemyCounter = 0;
		previousXpLevel = PlayerPrefs.GetInt ("RespectEarned", 0);
		currencyText.text = "$ " + PlayerPrefs.GetInt ("RespectEarned");
		audio = GetComponent<AudioSource> ();
		fpsController.SetCanControl (set: true);
		// ObjectivePanelDelay waits in scaled time, so pausing during the first three seconds
		// holds the panel back until time resumes.
		StartCoroutine (ObjectivePanelDelay ());
	}

	// Update is called once per frame
	void Update ()
	{
		// Escape opens the same pause state as PauseGame, but without the ad or the click sound;
		// ResumeGame restores it.
		if(Input.GetKeyDown(KeyCode.Escape))
		{
			pausePanel.SetActive (value: true);
			fpsCanvas.SetActive (value: false);
			Time.timeScale = 0.0001f;
		}
	}

	#region STUFF ENABLED FOR GOOGLE PLAY

	public void LevelTimerEnabled()
	{
	}

	public void LevelTimerDisabled()
	{
	}

	public void DestinationTarget()
	{
	}
	#endregion

	/// <summary>
	/// Hides every level object, then shows the one at levelSelected; for example, levelSelected 3
	/// leaves only levels[3] active. levelSelected must be a valid index into levels.
	/// </summary>
	public void LevelSelection()
	{
		for (int i = 0; i < levels.Length; i++)
		{
			levels [i].SetActive (value: false);
		}

		if (levels [levelSelected])
			levels [levelSelected].SetActive (value: true);
	}

	public void PauseGame()
	{
		// The rewarded video is shown only while "RemoveAds" is 0; IAPManager sets it to 1 after
		// the remove-ads purchase.
		if (PlayerPrefs.GetInt ("RemoveAds") == 0) 
			AppodealAdsManager.Instance.ShowRewardedVideo ();

		ButtonClickSound ();
		fpsCanvas.SetActive (value: false);
		pausePanel.SetActive (value: true);
		// A scale of 0.0001 nearly stops physics and scaled timers without reaching zero;
		// ResumeGame sets it back to 1.
		Time.timeScale = 0.0001f;
	}

	public void ResumeGame()
	{
		ButtonClickSound ();
		fpsCanvas.SetActive (value: true);
		pausePanel.SetActive (value: false);
		Time.timeScale = 1;
	}

	public void RestartGame()
	{
		Time.timeScale = 1;
		ButtonClickSound ();
		// Reloading the active scene reruns Awake and Start, which reread the saved level and
		// reset enemyCounter.
		SceneManager.LoadScene (SceneManager.GetActiveScene().buildIndex);
	}

	public void MusicToggle()
	{
		isMusicOn = !isMusicOn;
	}

	public void HomeButtonPressed()
	{
		ButtonClickSound ();
		// Time.timeScale is not reset here; MenusManager.Start sets it back to 1 in the menu
		// scene.
		SceneManager.LoadScene ("MainMenu");
	}

	#region ObjectivePanel Delay
	IEnumerator ObjectivePanelDelay()
	{
		yield return new WaitForSeconds (3f);
		objectivePanel.SetActive (value: true);
		ObjectiveText ();
	}
	#endregion

	#region SIRENS
	bool isSirenOn;
	public void SirenToggle()
	{
		isSirenOn = !isSirenOn;
		// The car is read from the camera on every toggle, so the change goes to whichever car the
		// camera follows; the siren object must sit at child 0 of that car's child 0.
		playerTransform = mainCamera.playerCar.transform;
		if (isSirenOn)
		{
			playerTransform.GetChild(0).GetChild (0).gameObject.SetActive (true);
		}
		else
		{
			playerTransform.GetChild(0).GetChild (0).gameObject.SetActive (false);
		}
	}
	#endregion

	#region Objective Text Assignment
	public void ObjectiveText()
	{
		fpsCanvas.SetActive (value: false);
		objectivePanel.SetActive (value: true);
		// With int arguments Range excludes the maximum, so the index runs from 0 to mySky.Length
		// - 1.
		int randomSkyIndex = UnityEngine.Random.Range (0, mySky.Length);

		#region LEVEL OBJECTIVES
		// Reads the saved key rather than the levelSelected field; the two match unless
		// LevelCompleted's last-level branch has rewritten the key. For any value outside 0 to 9
		// no branch runs and totalEnemies keeps its previous value.
		if (PlayerPrefs.GetInt ("LevelSelected") == 0) 
		{
			objText.text = "Take down a theft muscle car before you ran out of fuel.";
			totalEnemies = 1;
		}
		if (PlayerPrefs.GetInt ("LevelSelected") == 1) 
		{
			objText.text = "Bust yellow sports car stolen from garage!";
			totalEnemies = 1;
		}
		if (PlayerPrefs.GetInt ("LevelSelected") == 2) 
		{
			objText.text = "A blue SUV just hit and ran off. Catch em.";
			totalEnemies = 1;
		}
		if (PlayerPrefs.GetInt ("LevelSelected") == 3) 
		{
			objText.text = "Go to garage to upgrade your car. Go take it down speeding jeep.";
			totalEnemies = 1;
		}
		if (PlayerPrefs.GetInt ("LevelSelected") == 4) 
		{
			objText.text = "Bust the racing car before it met an accident.";
			totalEnemies = 1;
		}
		if (PlayerPrefs.GetInt ("LevelSelected") == 5) 
		{
			objText.text = "Pull over those over speeding cars.";
			totalEnemies = 2;
		}
		if (PlayerPrefs.GetInt ("LevelSelected") == 6) 
		{
			objText.text = "Get your car upgraded in garage. Go get two gangster cars on the way.";
			totalEnemies = 2;
			// Only level 6 turns the steering assistance button on, and no branch here turns it
			// off.
			steeringAssistanceButton.SetActive (true);
		}
		if (PlayerPrefs.GetInt ("LevelSelected") == 7) 
		{
			objText.text = "Two cars are reported to be stolen. Bust them.";
			totalEnemies = 2;
		}
		if (PlayerPrefs.GetInt ("LevelSelected") == 8) 
		{
			objText.text = "Let's see if you can handle three of them. They are professionals.";
			totalEnemies = 3;
		}
		if (PlayerPrefs.GetInt ("LevelSelected") == 9) 
		{
			objText.text = "The whole mafia is on the road. Catch them all before they make the deal.";
			totalEnemies = 4;
		}
		#endregion
		RenderSettings.skybox = mySky [randomSkyIndex];
		mainCamera.playerCar.transform.position = playerPos.position;
		mainCamera.playerCar.transform.rotation = playerPos.rotation;
		// Shows caught over required, for example "0/2" at the start of level 5.
		enemyCountText.text = enemyCounter + "/" + totalEnemies;
	}

	/// <summary>
	/// Adds one catch, refreshes the counter text and finishes the level when the count equals
	/// totalEnemies exactly. For example, with 2 enemies the second call shows "2/2" and calls
	/// LevelCompleted; later calls go past the total and do not finish it again.
	/// </summary>
	public void EnemiesCounter()
	{
		enemyCounter++;
		mainCamera.RotateCamToFront ();
		enemyCountText.text = enemyCounter + "/" + totalEnemies;
		if (enemyCounter == totalEnemies)
		{
			LevelCompleted ();
		}
	}
	#endregion

	public void ObjectiveOkayPressed()
	{
		ButtonClickSound ();
		fpsCanvas.SetActive (value: true);
		objectivePanel.SetActive (value: false);
	}

	#region SETTINGS PANEL
	public void SettingsPanel()
	{
		ButtonClickSound ();
		settingsPanel.SetActive (true);
	}

	public void SettingsOkayPressed()
	{
		ButtonClickSound ();
		settingsPanel.SetActive (false);
	}
	#endregion

	#region OPTIONS PANEL

	public void HintOkayPressed()
	{
	}
	#endregion

	public void LevelCompleted()
	{
		audio.PlayOneShot (levelCompletedAudio, 1);
		successEffect.SetActive (value: true);

		// Unlocks the next level only when the player finishes the newest unlocked level and it is
		// not the last. With 10 levels, levelSelected 3 and levelIndex 3 store 4, while
		// levelSelected 2 and levelIndex 5 store nothing. On the last level with a different
		// levelIndex, both keys are set to 9.
		if(levelSelected < (levels.Length - 1) && levelSelected == levelIndex)
			PlayerPrefs.SetInt ("LevelsUnlocked", (levelIndex + 1));
		else if (levelSelected >= (levels.Length - 1) && levelSelected != levelIndex)
		{
			PlayerPrefs.SetInt("LevelsUnlocked", 9);
			PlayerPrefs.SetInt ("LevelSelected", 9);
		}
		
		RespectEarned ();
		// Slows the game to one fifth; Invoke counts scaled time, so the 1.5 s delay lasts about
		// 7.5 real seconds before LevelCompletedCountdown runs.
		Time.timeScale = 0.2f;
		Invoke ("LevelCompletedCountdown", 1.5f);
	}

	/// <summary>
	/// Saves previousXpLevel plus 2000 as the new total and shows it; for example, 5000 loaded in
	/// Start becomes 7000. Because it starts from previousXpLevel, any price ParkingTrigger
	/// deducted this session is carried into the saved total.
	/// </summary>
	void RespectEarned()
	{
		xpLevelCompleted = previousXpLevel + 2000;
		PlayerPrefs.SetInt ("RespectEarned", xpLevelCompleted);
		xpLevelText.text = "Total Currency Earned " + PlayerPrefs.GetInt ("RespectEarned");
		currencyText.text = "$ " + PlayerPrefs.GetInt ("RespectEarned");
	}

	public void PickupsPurchased()
	{
		purchasePanel.SetActive (value: false);
		// Shows the in-memory balance after ParkingTrigger's deduction, not the saved
		// "RespectEarned" value.
		currencyText.text = "$ " + previousXpLevel;
	}
	void LevelCompletedCountdown()
	{
		if (PlayerPrefs.GetInt ("RemoveAds") == 0) 
			AppodealAdsManager.Instance.ShowRewardedVideo ();
		
		levelCompletedPanel.SetActive (value: true);
		Time.timeScale = 0.0001f;
	}

	public void NextButtonOnLevelCompleted()
	{
		// Stores the next level and reloads this scene so Awake picks it up; after the last entry
		// of levels it returns to the main menu instead.
		if(levelSelected < (levels.Length - 1))
		{
			PlayerPrefs.SetInt ("LevelSelected", levelSelected + 1);
			SceneManager.LoadScene (SceneManager.GetActiveScene().buildIndex);
		}
		else
		{
			SceneManager.LoadScene ("MainMenu");
		}
	}

	public void LevelFailed()
	{
		audio.PlayOneShot (levelFailedAudio, 1);

		if (PlayerPrefs.GetInt ("RemoveAds") == 0) 
			AppodealAdsManager.Instance.ShowRewardedVideo ();

		levelFailedPanel.SetActive (value: true);
		// Like the pause, failure holds time at 0.0001 until a restart or the menu scene resets it
		// to 1.
		Time.timeScale = 0.0001f;
	}

	#region RewardedVideo Stuff
	#region
	public void ShowRewardedPanel()
	{		
		rewardedPanel.SetActive (value: true);
	}

	public void ShowRewardedVideoYesPressed()
	{
	}

	public void RewardVideoSuccessMethod(bool success)
	{
		if (success)
		{
			Debug.Log ("Rewarded Video Called successfully-----");
		}
		else
		{
			Debug.Log ("Rewarded Video not Called successfully-----");
		}

	}
	#endregion

	#endregion

	#region
	/// <summary>
	/// Plays on the AudioSource fetched in Start, so it needs Start to have run first.
	/// </summary>
	public void ButtonClickSound ()
	{
		audio.PlayOneShot (buttonClickAudio);
	}
	#endregion
}
