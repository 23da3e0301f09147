/*
 * Drives the main menu scene through MenusManager and the components it references: menu
 * switching, level buttons set by the unlock count, loading into the gameplay scene, the vehicle
 * browser and the store. Menu state is checked by comparing the names of the active objects among
 * a fixed set, so each check also shows that the other menus are hidden. Progress, selections and
 * purchases pass through PlayerPrefs, which is how a vehicle choice survives a second menu load.
 */
using UnityEngine;
using UnityEngine.Purchasing;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using Xunit;

public class MenuTests : GameTest
{
	/// <summary>
	/// Collects the active ones among the five top-level menu objects, so a one-name result means
	/// exactly that menu is showing.
	/// </summary>
	static string[] Menus (MenusManager menus)
	{
		return Active (menus.mainMenu, menus.characterSelectionMenu, menus.levelSelectionMenu, menus.loadingCanvas, menus.quitPanel);
	}

	[Fact]
	public void MainMenuButtonsSwitchMenusQuitAndOpenTheStore ()
	{
		MenusManager menus = LoadMenu ();
		Assert.Equal (new [] { "MainMenu" }, Menus (menus));
		menus.PlayButtonPressed ();
		Assert.Equal (new [] { "LevelMenu" }, Menus (menus));
		menus.BackToMainMenu ();
		Assert.Equal (new [] { "MainMenu" }, Menus (menus));

		// Opening the quit panel logs an ad request that finds no video, and the quit is requested
		// only when Escape is pressed while the panel is open.
		menus.QuittingPanelShow ();
		Assert.Equal (new [] { "QuitPanel" }, Menus (menus));
		Assert.Contains ("no rewarded video shown", Log);
		Assert.False (Application.quitRequested);
		Engine.Step (0.1f, KeyCode.Escape);
		Assert.True (Application.quitRequested);

		menus.RateUs ();
		menus.MoreApps ();
		// Both buttons open store pages, and only the logged URL prefix is checked.
		Assert.Contains ("OpenURL: https://play.google.com/store/apps/details?id=", Log);
		Assert.Contains ("OpenURL: https://play.google.com/store/apps/developer?id=", Log);
	}

	[Fact]
	public void LevelButtonsFollowProgress ()
	{
		PlayerPrefs.SetInt ("LevelsUnlocked", 2);
		MenusManager menus = LoadMenu ();
		// A LevelsUnlocked value of 2 enables buttons 0 to 2 inclusive, three in all, each showing
		// its unlocked sprite. Button 3 stays disabled with no sprite.
		for (int i = 0; i <= 2; i++)
		{
			Assert.True (menus.levels [i].GetComponent<Button> ().interactable);
			Assert.Same (menus.unlockedLevels [i], menus.levels [i].GetComponent<Image> ().sprite);
		}
		Assert.False (menus.levels [3].GetComponent<Button> ().interactable);
		Assert.Null (menus.levels [3].GetComponent<Image> ().sprite);
	}

	[Fact]
	public void CutSceneShowsInPlaceOfTheMenuCameraChaseAndLevelMenu ()
	{
		MenusManager menus = LoadMenu ();
		menus.PlayButtonPressed ();
		menus.CutSceneLoader (0);
		// The cut scene takes the place of the camera, the chase and the level menu, so only
		// CutScene1 is active.
		Assert.Equal (new [] { "CutScene1" }, Active (menus.cutScenes [0], menus.rcc_Camera, menus.mainMenuChase, menus.levelSelectionMenu));
	}

	[Fact]
	public void LevelChoiceShowsTheLoadingScreenUntilTheLevelIsUp ()
	{
		MenusManager menus = LoadMenu ();
		PreLoader loader = menus.loadingCanvas.GetComponent<PreLoader> ();
		// The level choice is stored at once, and build index 1 then loads asynchronously with the
		// loading canvas showing "0 %".
		menus.LevelLoad (3);
		loader.LoadSceneAsynchronously (1);
		Assert.Equal (3, PlayerPrefs.GetInt ("LevelSelected"));
		Assert.True (menus.loadingCanvas.activeSelf);
		Assert.Equal ("0 %", loader.loadingText.text);

		// Two steps reach 50 % with the slider at 0.5 while the menu at build index 0 is still
		// active. Two more steps bring up Gameplay with the stored level 3.
		Engine.Step (0.1f);
		Engine.Step (0.1f);
		Assert.Equal ("50 %", loader.loadingText.text);
		Assert.Equal (0.5f, loader.slider.value, 3);
		Assert.Equal (0, SceneManager.GetActiveScene ().buildIndex);
		Engine.Step (0.1f);
		Engine.Step (0.1f);
		Assert.Equal ("Gameplay", SceneManager.GetActiveScene ().name);
		Assert.Equal (3, Find<GamePlayManager> ().levelSelected);
	}

	[Fact]
	public void CarLeavingALevelLoadingTriggerLoadsItsLevel ()
	{
		MenusManager menus = LoadMenu ();
		LevelLoadingTrigger trigger = Make ("LevelGate").AddComponent<LevelLoadingTrigger> ();
		trigger.levelNo = 6;
		trigger.manager = menus;
		trigger.preloader = menus.loadingCanvas.GetComponent<PreLoader> ();
		trigger.loadingCanvas = menus.loadingCanvas;
		Collider car = Hit ("Player");
		Collider traffic = Hit ("Untagged");

		// Traffic entering and leaving does nothing, even after 0.4 s.
		Send (trigger, "OnTriggerEnter", traffic);
		Send (trigger, "OnTriggerExit", traffic);
		Steps (0.4f);
		Assert.False (menus.loadingCanvas.activeSelf);
		Assert.Equal (0, SceneManager.GetActiveScene ().buildIndex);
		// The player entering only shows the loading canvas. The level number 6 is stored on exit,
		// and build index 1 is active within 0.4 s.
		Send (trigger, "OnTriggerEnter", car);
		Assert.True (menus.loadingCanvas.activeSelf);
		Assert.Equal (0, PlayerPrefs.GetInt ("LevelSelected"));
		Send (trigger, "OnTriggerExit", car);
		Assert.Equal (6, PlayerPrefs.GetInt ("LevelSelected"));
		Steps (0.4f);
		Assert.Equal (1, SceneManager.GetActiveScene ().buildIndex);
	}

	[Fact]
	public void VehicleBrowserStepsLeftFromTheFirstToTheLockedThird ()
	{
		LoadMenu ().BackToCharacterSelection ();
		Engine.Step (0.1f);
		CharacterSelection browser = Find<CharacterSelection> ();
		// Stepping left from the first vehicle wraps to the third, child 2, which is locked, so
		// the select button is hidden.
		browser.ToggleLeft ();
		Assert.Equal ("Speedster", browser.playerName.text);
		Assert.True (browser.transform.GetChild (2).gameObject.activeSelf);
		Assert.False (browser.transform.GetChild (0).gameObject.activeSelf);
		Assert.False (browser.selectButton.activeSelf);
	}

	[Fact]
	public void VehicleBrowserWrapsRightKeepsTheSelectionAndUnlocksTheThird ()
	{
		MenusManager menus = LoadMenu ();
		menus.BackToCharacterSelection ();
		Engine.Step (0.1f);
		CharacterSelection browser = Find<CharacterSelection> ();
		// With nothing selected, the browser opens on Metal at child 0.
		Assert.Equal ("Metal", browser.playerName.text);
		browser.ToggleRight ();
		Assert.Equal ("Low Rider", browser.playerName.text);
		// Selecting Low Rider stores index 1, and the next menu load opens the browser on that
		// vehicle.
		browser.SelectCharacter ();
		Assert.Equal (1, PlayerPrefs.GetInt ("CharacterSelected"));

		LoadMenu ().BackToCharacterSelection ();
		Engine.Step (0.1f);
		browser = Find<CharacterSelection> ();
		Assert.Equal ("Low Rider", browser.playerName.text);
		Assert.True (browser.transform.GetChild (1).gameObject.activeSelf);
		Assert.False (browser.transform.GetChild (0).gameObject.activeSelf);

		// With UnlockAll set, the third vehicle shows select instead of unlock-all, and one more
		// step right wraps back to Metal.
		PlayerPrefs.SetInt ("UnlockAll", 1);
		browser.ToggleRight ();
		Assert.True (browser.selectButton.activeSelf);
		Assert.False (browser.unlockAllButton.activeSelf);
		browser.ToggleRight ();
		Assert.Equal ("Metal", browser.playerName.text);
	}

	[Fact]
	public void StoreDeclinesUnpaidPurchasesAndGrantsProcessedOnes ()
	{
		LoadMenu ();
		IAPManager store = Find<IAPManager> ();
		// Both purchase requests are logged and then fail with PaymentDeclined, which leaves both
		// PlayerPrefs flags at 0.
		store.UnlockAll ();
		store.RemoveAds ();
		foreach (string id in new [] { IAPManager.PRODUCT_UNLOCK_ALL, IAPManager.PRODUCT_REMOVE_ADS })
		{
			Assert.Contains ("Purchasing product asychronously: '" + id + "'", Log);
			Assert.Contains ("OnPurchaseFailed: FAIL. Product: '" + id + "', PurchaseFailureReason: PaymentDeclined", Log);
		}
		Assert.Equal (0, PlayerPrefs.GetInt ("UnlockAll"));
		Assert.Equal (0, PlayerPrefs.GetInt ("RemoveAds"));

		// An unknown product id grants nothing, and each known id sets only its own flag to 1.
		store.ProcessPurchase (new PurchaseEventArgs (new Product ("unknown.product", ProductType.NonConsumable)));
		Assert.Equal (0, PlayerPrefs.GetInt ("UnlockAll") + PlayerPrefs.GetInt ("RemoveAds"));
		store.ProcessPurchase (new PurchaseEventArgs (new Product (IAPManager.PRODUCT_UNLOCK_ALL, ProductType.NonConsumable)));
		Assert.Equal (1, PlayerPrefs.GetInt ("UnlockAll"));
		Assert.Equal (0, PlayerPrefs.GetInt ("RemoveAds"));
		store.ProcessPurchase (new PurchaseEventArgs (new Product (IAPManager.PRODUCT_REMOVE_ADS, ProductType.NonConsumable)));
		Assert.Equal (1, PlayerPrefs.GetInt ("RemoveAds"));
	}
}
