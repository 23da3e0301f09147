/*
 * Drives the main menu scene. Start resets time to 1, shows only the main menu and enables the
 * level buttons up to the saved "LevelsUnlocked" value. The button handlers switch between the
 * main, character, level-selection and quit panels and play a click sound. LevelLoad stores the
 * chosen level in "LevelSelected" for GamePlayManager to read once the loading canvas takes over.
 * Escape quits at once.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

public class MenusManager : MonoBehaviour 
{
	[Header("Menus")]
	public	GameObject	mainMenu;
	public	GameObject	characterSelectionMenu;
	public	GameObject	levelSelectionMenu;
	public	GameObject	loadingCanvas;
	public	GameObject	quitPanel;

	[Header("Levels")]
	public	GameObject[]	levels;
	public Sprite[]			unlockedLevels;
	/// <summary>
	/// Highest unlocked level index, read in Start; LevelUnlockCheck enables buttons 0 through this
	/// value inclusive.
	/// </summary>
	int						levelNo;


	[Header("Cut Scenes")]
	public	GameObject	mainMenuChase;

	[Header("Cut Scenes")]
	public	GameObject rcc_Camera;
	public	GameObject[] cutScenes;

	[Header("Audios")]
	public	AudioClip		buttonSound;
	AudioSource audio;

	// Use this for initialization
	void Start () 
	{
		// Scenes left at 0.0001 by GamePlayManager return here, so time is restored first.
		Time.timeScale = 1;
		levelNo = PlayerPrefs.GetInt ("LevelsUnlocked", 0);
		audio = GetComponent<AudioSource> ();
		mainMenu.SetActive (value: true);
		quitPanel.SetActive (value: false);
		characterSelectionMenu.SetActive (value: false);
		levelSelectionMenu.SetActive (value: false);
		loadingCanvas.SetActive (value: false);
		LevelUnlockCheck ();
	}

	// Update is called once per frame
	void Update () 
	{
		if(Input.GetKeyDown(KeyCode.Escape))
		{
			// Escape quits directly rather than opening quitPanel.
			QuittingTheGame ();
		}
	}

	public void QuittingPanelShow()
	{
		quitPanel.SetActive (value: true);
		ButtonClickSound ();
		mainMenu.SetActive (value: false);
		characterSelectionMenu.SetActive (value: false);
		levelSelectionMenu.SetActive (value: false);
		// Shows the rewarded video without checking "RemoveAds", unlike GamePlayManager.
		AppodealAdsManager.Instance.ShowRewardedVideo ();
	}

	public void QuittingTheGame()
	{
		Application.Quit ();
	}

	public void LevelUnlockCheck()
	{
		// For example, levelNo 2 makes buttons 0, 1 and 2 interactable with sprites
		// unlockedLevels[0] to [2]; both arrays need at least levelNo + 1 entries.
		for (int i = 0; i <= levelNo; i++)
		{
			levels[i].GetComponent<Button> ().interactable = true;
			levels[i].GetComponent<Image> ().sprite = unlockedLevels[i];
		}
	}

	public void CutSceneLoader(int sceneNo)
	{
		// The camera and chase objects are turned off so the cut scene at sceneNo plays alone;
		// sceneNo indexes cutScenes directly.
		rcc_Camera.SetActive (value: false);
		mainMenuChase.SetActive (value: false);
		levelSelectionMenu.SetActive (value: false);
		cutScenes [sceneNo].SetActive (value: true);
	}

	#region LEVEL LOAD
	public void LevelLoad(int selectedLevel)
	{
		// This method loads no scene itself: it saves the choice, sets "Loading" to 1 and shows
		// the loading canvas.
		loadingCanvas.SetActive (value: true);
		PlayerPrefs.SetInt ("Loading", 1);
		PlayerPrefs.SetInt ("LevelSelected", selectedLevel);
		audio.PlayOneShot (buttonSound);
	}
	#endregion

	#region
	//ANY BUTTON CLICKED SOUND
	public void ButtonClickSound()
	{
		audio.PlayOneShot (buttonSound, 0.7F);
	}

	#region SUB MENU BUTTONS
	public void PlayButtonPressed()
	{
		ButtonClickSound ();
		mainMenu.SetActive (value: false);
		characterSelectionMenu.SetActive (value: false);
		levelSelectionMenu.SetActive (value: true);
		quitPanel.SetActive (value: false);
	}
	public void BackToMainMenu()
	{
		ButtonClickSound ();
		mainMenu.SetActive (value: true);
		characterSelectionMenu.SetActive (value: false);
		levelSelectionMenu.SetActive (value: false);
		quitPanel.SetActive (value: false);
	}
	public void BackToCharacterSelection()
	{
		ButtonClickSound ();
		mainMenu.SetActive (value: false);
		characterSelectionMenu.SetActive (value: true);
		levelSelectionMenu.SetActive (value: false);
		quitPanel.SetActive (value: false);
	}
	public void CharacterSelectionPressed()
	{
		ButtonClickSound ();
		mainMenu.SetActive (value: false);
		characterSelectionMenu.SetActive (value: false);
		levelSelectionMenu.SetActive (value: true);
		quitPanel.SetActive (value: false);
	}
	public void ExitPressed()
	{
		ButtonClickSound ();
		mainMenu.SetActive (value: false);
		characterSelectionMenu.SetActive (value: false);
		levelSelectionMenu.SetActive (value: false);
	}

	#endregion

	public void RateUs()
	{
		Application.OpenURL("https://play.google.com/store/apps/details?id=com.talnenix.vegas.city.gangsters.chase.police");
	}
	public void MoreApps()
	{
		Application.OpenURL("https://play.google.com/store/apps/developer?id=Lorrevia+Games");
	}
	#endregion
}
