/*
 * Drives the gameplay scene through GamePlayManager and the level objects around it by loading a
 * level, advancing simulated time and checking UI panels, PlayerPrefs, Time.timeScale and the log.
 * Any PlayerPrefs a case depends on are set before the level loads, and the shown currency and
 * unlock counts come from those values. Timed behaviour is bracketed by stepping just short of a
 * delay and then just past it, so a panel that appears too early or too late both fail.
 */
using System.Linq;
using UnityEngine;
using UnityEngine.SceneManagement;
using Xunit;

public class LevelTests : GameTest
{
	[Fact]
	public void LevelStartShowsTheSelectedLevelAndItsObjectiveAfterThreeSeconds ()
	{
		// The currency label is expected to echo this stored value after a "$ " prefix.
		PlayerPrefs.SetInt ("RespectEarned", 1500);
		GamePlayManager game = LoadLevel (5);
		// Level index 5 activates the object named Level6, so indices count from zero while the
		// object names count from one.
		Assert.Equal (new [] { "Level6" }, Active (game.levels));
		Assert.Equal ("$ 1500", game.currencyText.text);
		Assert.True (game.fpsController.canControl);
		// Stepping 2.9 s and then 0.2 s places the objective panel between 2.9 and 3.1 s after
		// load.
		Steps (2.9f);
		Assert.False (game.objectivePanel.activeSelf);

		Steps (0.2f);
		Assert.True (game.objectivePanel.activeSelf);
		Assert.Equal ("Pull over those over speeding cars.", Program.Objective (game));
		Assert.Equal ("0/2", game.enemyCountText.text);
		// The player car is expected at z = 10 once the objective shows.
		Assert.Equal (10, game.mainCamera.playerCar.transform.position.z);
		// Dismissing the objective swaps its panel for the driving controls canvas.
		game.ObjectiveOkayPressed ();
		Assert.False (game.objectivePanel.activeSelf);
		Assert.True (game.fpsCanvas.activeSelf);
	}

	[Fact]
	public void PauseResumeSettingsMusicRestartAndHome ()
	{
		GamePlayManager game = LoadLevel (0);
		// Pausing shows only the pause panel, slows time to 0.0001 instead of stopping it, and
		// logs an ad request that finds no rewarded video.
		game.PauseGame ();
		Assert.Equal (new [] { "PausePanel" }, Active (game.pausePanel, game.fpsCanvas));
		Assert.Equal (0.0001f, Time.timeScale);
		Assert.Contains ("no rewarded video shown", Log);
		game.ResumeGame ();
		Assert.Equal (new [] { "Controls" }, Active (game.pausePanel, game.fpsCanvas));
		Assert.Equal (1, Time.timeScale);

		// With RemoveAds at 1, another pause and resume must add no new "no rewarded video" entry,
		// seen as an unchanged split count.
		PlayerPrefs.SetInt ("RemoveAds", 1);
		int adsAsked = Log.Split ("no rewarded video").Length;
		game.PauseGame ();
		game.ResumeGame ();
		Assert.Equal (adsAsked, Log.Split ("no rewarded video").Length);

		// Escape pauses the same way the pause button does.
		Engine.Step (0.1f, KeyCode.Escape);
		Assert.Equal (new [] { "PausePanel" }, Active (game.pausePanel, game.fpsCanvas));
		Assert.Equal (0.0001f, Time.timeScale);
		game.SettingsPanel ();
		Assert.True (game.settingsPanel.activeSelf);
		game.SettingsOkayPressed ();
		Assert.False (game.settingsPanel.activeSelf);
		// The first toggle turns music on, so music is off in a freshly loaded level.
		game.MusicToggle ();
		Assert.True (game.isMusicOn);
		game.MusicToggle ();
		Assert.False (game.isMusicOn);

		// After a restart and one step the old manager compares false, as Unity does for a
		// destroyed object, and a new manager is found with its pause panel hidden.
		game.RestartGame ();
		Engine.Step (0.1f);
		Assert.False (game);
		GamePlayManager restarted = Find<GamePlayManager> ();
		Assert.False (restarted.pausePanel.activeSelf);
		restarted.HomeButtonPressed ();
		Assert.Equal ("MainMenu", SceneManager.GetActiveScene ().name);
	}

	[Fact]
	public void RammingTakesTheEnemyDownOnTheFifthHit ()
	{
		GamePlayManager game = LoadLevel (0);
		Steps (3.1f);
		EnemyDamage enemy = Find<EnemyDamage> ();
		GameObject enemyCar = enemy.transform.parent.gameObject;
		// A collider that is not the player leaves the fill at 0.
		Send (enemy, "OnTriggerEnter", Hit ("Untagged"));
		Assert.Equal (0, enemy.healthFillImage.fillAmount);

		Collider player = game.mainCamera.playerCar.GetComponent<Collider> ();
		// Each player hit adds 0.2 to the fill. Three hits give 0.6, the fourth (0.8) turns on
		// smoke, and the fifth (1.0) counts the enemy as down.
		for (int hit = 1; hit <= 3; hit++)
			Send (enemy, "OnTriggerEnter", player);
		Assert.Equal (0.6f, enemy.healthFillImage.fillAmount, 3);
		Assert.False (enemy.smoke.activeSelf);
		Send (enemy, "OnTriggerEnter", player);
		Assert.True (enemy.smoke.activeSelf);
		Assert.Equal ("0/1", game.enemyCountText.text);

		Send (enemy, "OnTriggerEnter", player);
		Assert.Equal ("1/1", game.enemyCountText.text);
		// Taking the enemy down slows time to 0.2 and keeps its map marker on. After about 5 s the
		// marker and the car are both off.
		Assert.Equal (0.2f, Time.timeScale);
		Assert.True (enemyCar.GetComponent<MapMarker> ().isActive);
		Steps (5.1f);
		Assert.False (enemyCar.GetComponent<MapMarker> ().isActive);
		Assert.False (enemyCar.activeSelf);
	}

	[Fact]
	public void CompletingTheNewestLevelUnlocksAndPaysThenNextLoadsTheNextLevel ()
	{
		// With three levels unlocked, level index 3 is the newest playable level.
		PlayerPrefs.SetInt ("LevelsUnlocked", 3);
		PlayerPrefs.SetInt ("RespectEarned", 500);
		GamePlayManager game = LoadLevel (3);
		game.LevelCompleted ();
		Assert.Equal (4, PlayerPrefs.GetInt ("LevelsUnlocked"));
		// Completion adds 2000, so 500 + 2000 = 2500, which appears in both the currency and total
		// labels.
		Assert.Equal (2500, PlayerPrefs.GetInt ("RespectEarned"));
		Assert.Equal ("$ 2500", game.currencyText.text);
		Assert.Equal ("Total Currency Earned 2500", game.xpLevelText.text);
		Assert.True (game.successEffect.activeSelf);
		Assert.False (game.levelCompletedPanel.activeSelf);
		// The success effect shows at once, but the completed panel only appears after about 7.6
		// s.
		Steps (7.6f);
		Assert.True (game.levelCompletedPanel.activeSelf);

		game.NextButtonOnLevelCompleted ();
		Engine.Step (0.1f);
		// Next from index 3 activates Level5, which is index 4.
		Assert.Equal (new [] { "Level5" }, Active (Find<GamePlayManager> ().levels));
	}

	[Fact]
	public void ReplayingAnOlderLevelUnlocksNothingAndNextAfterTheLastGoesHome ()
	{
		PlayerPrefs.SetInt ("LevelsUnlocked", 4);
		GamePlayManager game = LoadLevel (1);
		game.LevelCompleted ();
		// Finishing index 1 with four levels unlocked leaves the count at 4.
		Assert.Equal (4, PlayerPrefs.GetInt ("LevelsUnlocked"));

		// Index 9 counts as the last level, so Next returns to MainMenu.
		game = LoadLevel (9);
		game.NextButtonOnLevelCompleted ();
		Assert.Equal ("MainMenu", SceneManager.GetActiveScene ().name);
	}

	[Fact]
	public void AlarmAndBusWreckFailTheLevelThreeSecondsLater ()
	{
		GamePlayManager game = LoadLevel (0);
		SecurityAlarm alarm = Make ("Alarm").AddComponent<SecurityAlarm> ();
		// The audio source starts disabled so that the alarm enabling it can be observed.
		alarm.gameObject.AddComponent<AudioSource> ().enabled = false;
		alarm.gameplayManamger = game;
		// A hit built from "Player" and "SportsCar" starts the alarm sound and fails the level 3 s
		// later, with time at 0.0001.
		Send (alarm, "OnTriggerEnter", Hit ("Player", "SportsCar"));
		Assert.True (alarm.GetComponent<AudioSource> ().enabled);
		Steps (2.9f);
		Assert.False (game.levelFailedPanel.activeSelf);
		Steps (0.2f);
		Assert.True (game.levelFailedPanel.activeSelf);
		Assert.Equal (0.0001f, Time.timeScale);

		game = LoadLevel (0);
		// An object named BusStop1 carrying LevelMechanics is created, and a step runs, before any
		// contact with the bus.
		Make ("BusStop1").AddComponent<LevelMechanics> ();
		BusWreckLevelFail bus = Make ("Bus").AddComponent<BusWreckLevelFail> ();
		bus.gameplayManager = game;
		Engine.Step (0.1f);
		Collider passenger = Hit ("Passenger");
		// A Passenger contact hides the passenger without failing the level, while a Street
		// contact fails it after 3 s.
		Send (bus, "OnTriggerEnter", passenger);
		Assert.False (passenger.gameObject.activeSelf);
		Send (bus, "OnTriggerEnter", Hit ("Street"));
		Steps (2.9f);
		Assert.False (game.levelFailedPanel.activeSelf);
		Steps (0.2f);
		Assert.True (game.levelFailedPanel.activeSelf);
	}

	[Fact]
	public void SirenToggles ()
	{
		GamePlayManager game = LoadLevel (0);
		// The siren is the first child of the player car's first child and starts inactive.
		GameObject siren = game.mainCamera.playerCar.transform.GetChild (0).GetChild (0).gameObject;
		game.SirenToggle ();
		Assert.True (siren.activeSelf);
		game.SirenToggle ();
		Assert.False (siren.activeSelf);
	}

	[Fact]
	public void RewardedPanelOpensAndTheResultIsLogged ()
	{
		GamePlayManager game = LoadLevel (0);
		game.ShowRewardedPanel ();
		Assert.True (game.rewardedPanel.activeSelf);
		// The bool passed in chooses which of the two log lines is written.
		game.RewardVideoSuccessMethod (true);
		Assert.Contains ("Rewarded Video Called successfully-----", Log);
		game.RewardVideoSuccessMethod (false);
		Assert.Contains ("Rewarded Video not Called successfully-----", Log);
	}
}
