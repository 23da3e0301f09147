/*
 * Checks the level scripts one at a time. Each test builds the few objects a script reads with the
 * GameTest helpers, which start every test from a reset engine, and runs Engine.Step so that Awake
 * and Start have run. It then stands in for physics and taps by sending trigger messages or
 * calling handlers directly. Assertions read active flags, texts, PlayerPrefs values and the
 * captured console.
 */
using System.Linq;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;
using Xunit;

public class LevelObjectTests : GameTest
{
	/// <summary>
	/// Sets LevelsUnlocked before the only Step, which runs the manager's Awake and Start; the nine
	/// inactive cars fill the fields in order, so cars [5] is level6Car1, as there is no level5 or
	/// level8 field.
	/// </summary>
	static GameObject[] LevelCars (int levelsUnlocked)
	{
		PlayerPrefs.SetInt ("LevelsUnlocked", levelsUnlocked);
		CarManager manager = Make ("CarManager").AddComponent<CarManager> ();
		GameObject[] cars = Enumerable.Range (0, 9).Select (i => Make ("Car" + i, null, false)).ToArray ();
		manager.level1Car1 = cars [0];
		manager.level2Car1 = cars [1];
		manager.level3Car1 = cars [2];
		manager.level3Car2 = cars [3];
		manager.level4Car1 = cars [4];
		manager.level6Car1 = cars [5];
		manager.level7Car1 = cars [6];
		manager.level9Car1 = cars [7];
		manager.level10Car1 = cars [8];
		Engine.Step (0.1f);
		return cars;
	}

	[Fact]
	public void CarManagerKeepsOnlyTheCarsOfTheUnlockedLevel ()
	{
		GameObject[] cars = LevelCars (2);
		// With 2 unlocked, only the two level3 cars are expected active, and the other seven
		// destroyed, which makes them test false.
		Assert.Equal (new [] { "Car2", "Car3" }, Active (cars));
		Assert.Equal (7, cars.Count (car => !car));

		// Reset clears objects and prefs mid-test so the second call starts fresh; with 4
		// unlocked, all nine cars are expected destroyed.
		Engine.Reset ();
		Assert.All (LevelCars (4), car => Assert.False (car));
	}

	[Theory]
	[InlineData (0, true)]
	[InlineData (2, false)]
	[InlineData (5, false)]
	public void ParkingSlowlyAtTheDestinationCompletesTheLevelOnce (int level, bool passengersReleased)
	{
		// LoadLevel stores LevelSelected before loading, so 0, 2 and 5 reach the gameplay scene as
		// the selected level.
		GamePlayManager game = LoadLevel (level);
		DestinationMechanics destination = Make ("Destination").AddComponent<DestinationMechanics> ();
		ParticleSystem particles = destination.gameObject.AddComponent<ParticleSystem> ();
		destination.gameplayManager = game;
		destination.parking1 = Make ("ParkingSpot");
		SpriteRenderer spot = destination.parking1.AddComponent<SpriteRenderer> ();
		destination.destinationPassengerParent = Make ("Passengers", null, false);
		destination.passenger1 = Make ("Passenger1", destination.destinationPassengerParent);
		destination.passenger1.AddComponent<Animator> ();
		// Runs the destination's Awake and Start before the first trigger message.
		Engine.Step (0.1f);
		GameObject car = Make ("PoliceCar");
		Rigidbody body = car.AddComponent<Rigidbody> ();
		// The Player tag and collider are on the child Bumper, and the Rigidbody is on its parent
		// PoliceCar.
		Collider bumper = Make ("Bumper", car).AddComponent<BoxCollider> ();
		bumper.gameObject.tag = "Player";

		// At a speed of 6, nothing is expected to change.
		body.velocity = new Vector3 (0, 0, 6);
		Send (destination, "OnTriggerStay", bumper);
		Assert.Equal (Color.white, spot.color);
		Assert.True (particles.isPlaying);
		Assert.False (game.successEffect.activeSelf);

		// At 4 the level completes, and the second stay must not pay again: prefs were cleared by
		// Reset, so 2000 rather than 4000 shows a single payment.
		body.velocity = new Vector3 (0, 0, 4);
		Send (destination, "OnTriggerStay", bumper);
		Send (destination, "OnTriggerStay", bumper);
		Assert.Equal (Color.green, spot.color);
		Assert.False (particles.enableEmission || particles.isPlaying);
		Assert.Equal (passengersReleased, destination.destinationPassengerParent.activeSelf);
		Assert.True (game.successEffect.activeSelf);
		Assert.Equal (2000, PlayerPrefs.GetInt ("RespectEarned"));
		// Steps rounds 7.6 × 10 to 76 frames; the split gives two parts only if AppodealAdsManager
		// logged its line exactly once in that time.
		Steps (7.6f);
		Assert.Equal (2, Log.Split ("no rewarded video").Length);
		Send (destination, "OnTriggerExit", bumper);
		Assert.Equal (Color.white, spot.color);
	}

	[Fact]
	public void FinalExplosionReplacesTheCarShakesTheCameraAndCompletesTheLevel ()
	{
		GamePlayManager game = LoadLevel (0);
		EndGame end = Make ("EndTrigger").AddComponent<EndGame> ();
		end.gameObject.AddComponent<AudioSource> ();
		end.gameplayManager = game;
		end.mainCamera = Make ("MainCamera");
		end.explosionCam = Make ("ExplosionCamera", null, false);
		end.explosionCam.transform.position = new Vector3 (1, 2, 3);
		CameraShake shake = end.explosionCam.AddComponent<CameraShake> ();
		// Disabled, CameraShake gets no Start, so it takes its origin from its position only once
		// it is enabled.
		shake.enabled = false;
		end.vehicleControls = Make ("VehicleControls");
		end.miniMapView = Make ("MiniMap");
		end.destructCar = Make ("GangsterCar").AddComponent<DestructableCar> ();
		end.destructCar.transform.position = new Vector3 (5, 0, 7);
		end.destructCar.destructedVersion = Make ("Wreck", null, false);
		end.destructCar.destructionParticles = Make ("Explosion", null, false);
		Engine.Step (0.1f);

		// Hit makes a separate object tagged Player with a BoxCollider.
		Send (end, "OnTriggerEnter", Hit ("Player"));
		Assert.Equal (new [] { "ExplosionCamera" }, Active (end.explosionCam, end.mainCamera, end.vehicleControls, end.miniMapView));
		Steps (3.1f);
		// The DestructableCar component is expected to be destroyed, which makes the reference
		// test false.
		Assert.False (end.destructCar);
		// Find returns only active objects, named with Instantiate's (Clone) suffix; the wreck
		// keeps the car's z of 7.
		Assert.Equal (7, GameObject.Find ("Wreck(Clone)").transform.position.z);
		Assert.NotNull (GameObject.Find ("Explosion(Clone)"));
		Assert.True (shake.enabled);
		Assert.Equal (2000, PlayerPrefs.GetInt ("RespectEarned"));
		// One more frame runs CameraShake.Update, so the offset from (1, 2, 3) must be nonzero and
		// at most shakeAmount, 0.2, plus float slack.
		Engine.Step (0.1f);
		Vector3 moved = shake.transform.position + new Vector3 (-1, -2, -3);
		Assert.InRange (moved.magnitude, 1e-6f, shake.shakeAmount + 1e-4f);
	}

	[Fact]
	public void TheCarEnteringTheStartLineIsKeptAndTheOthersHidden ()
	{
		DisableUnselectedCars startLine = Make ("StartLine").AddComponent<DisableUnselectedCars> ();
		startLine.car1 = Make ("Car1");
		startLine.car2 = Make ("Car2");
		startLine.car3 = Make ("Car3");
		startLine.car4 = Make ("Car4");
		startLine.siren1 = Make ("Siren", null, false);
		startLine.purchasingBooths = Make ("Booths");
		// The entering collider is on Body, a child of Car3, not on Car3 itself.
		Send (startLine, "OnTriggerEnter", Make ("Body", startLine.car3).AddComponent<BoxCollider> ());
		Assert.Equal (new [] { "Car3", "Siren" }, Active (startLine.car1, startLine.car2, startLine.car3, startLine.car4, startLine.siren1, startLine.purchasingBooths));
	}

	/// <summary>
	/// Booth number 2, with all four buttons and triggers inactive; the MainCamera-tagged Hit after
	/// the Step is what opens its offer.
	/// </summary>
	static ParkingTrigger Booth (GamePlayManager game)
	{
		ParkingTrigger booth = Make ("Booth2").AddComponent<ParkingTrigger> ();
		booth.purchaseBoothNo = 2;
		booth.gpManager = game;
		booth.purchasePanel = game.purchasePanel;
		booth.purchaseText = Make ("PurchaseText", game.purchasePanel).AddComponent<Text> ();
		booth.btn1 = Make ("Button1", null, false);
		booth.btn2 = Make ("Button2", null, false);
		booth.btn3 = Make ("Button3", null, false);
		booth.btn4 = Make ("Button4", null, false);
		booth.boothTrigger1 = Make ("BoothTrigger1", null, false);
		booth.boothTrigger2 = Make ("BoothTrigger2", null, false);
		booth.boothTrigger3 = Make ("BoothTrigger3", null, false);
		booth.boothTrigger4 = Make ("BoothTrigger4", null, false);
		Engine.Step (0.1f);
		Send (booth, "OnTriggerEnter", Hit ("MainCamera"));
		return booth;
	}

	[Fact]
	public void BuyingAtABoothTakesThePriceAndKeepsTheBoothOff ()
	{
		PlayerPrefs.SetInt ("RespectEarned", 20000);
		GamePlayManager game = LoadLevel (0);
		ParkingTrigger booth = Booth (game);
		Assert.Equal (new [] { "Button2" }, Active (booth.btn1, booth.btn2, booth.btn3, booth.btn4));
		Assert.Equal ("Would you like to purchase this pickup for $12000?", booth.purchaseText.text);

		// 20000 cash less the 12000 price leaves 8000, shown as "$ 8000".
		booth.CanIPurchaseSecond ();
		Assert.Equal (8000, game.previousXpLevel);
		Assert.Equal ("$ 8000", game.currencyText.text);
		Assert.StartsWith ("Way to go! You just purchased a pickup for $12000.", booth.purchaseText.text);
		Assert.Equal (1, PlayerPrefs.GetInt ("PurchaseBooth2"));
		Assert.False (booth.boothTrigger2.activeSelf);
		// The panel is expected to close between 1.9 s and 2.1 s, that is, between frames 19 and
		// 21.
		Steps (1.9f);
		Assert.True (game.purchasePanel.activeSelf);
		Steps (0.2f);
		Assert.False (game.purchasePanel.activeSelf);
		game.purchasePanel.SetActive (true);
		// Showing the panel again and calling PickupsPurchased must hide it without charging a
		// second time.
		game.PickupsPurchased ();
		Assert.False (game.purchasePanel.activeSelf);
		Assert.Equal ("$ 8000", game.currencyText.text);

		// PlayerPrefs survive LoadScene, so PurchaseBooth2 = 1 is expected to keep trigger 2 off
		// while the other three are turned on.
		booth = Booth (LoadLevel (0));
		Assert.Equal (new [] { "BoothTrigger1", "BoothTrigger3", "BoothTrigger4" }, Active (booth.boothTrigger1, booth.boothTrigger2, booth.boothTrigger3, booth.boothTrigger4));
	}

	[Fact]
	public void BoothWithoutEnoughCashTakesNothing ()
	{
		// One short of the 12000 price.
		PlayerPrefs.SetInt ("RespectEarned", 11999);
		GamePlayManager game = LoadLevel (0);
		ParkingTrigger booth = Booth (game);
		booth.CanIPurchaseSecond ();
		Assert.Equal (11999, game.previousXpLevel);
		Assert.Equal ("You don't have enough cash to buy this pickup", booth.purchaseText.text);
		Assert.False (game.purchasePanel.activeSelf);
		Assert.Equal (0, PlayerPrefs.GetInt ("PurchaseBooth2"));
	}

	[Fact]
	public void GaragesShowCustomizationAndOpenTheLevelsDestination ()
	{
		GamePlayManager game = LoadLevel (0);
		GarageStuff garage = Make ("Garage").AddComponent<GarageStuff> ();
		garage.gpManager = game;
		garage.customizationButton = Make ("CustomizeButton", null, false);
		garage.controls = Make ("Controls", null, false);
		// A Vehicle tag is expected to do nothing; only Player shows the button.
		Send (garage, "OnTriggerEnter", Hit ("Vehicle"));
		Assert.False (garage.customizationButton.activeSelf);
		Send (garage, "OnTriggerEnter", Hit ("Player"));
		Assert.True (garage.customizationButton.activeSelf);
		Send (garage, "OnTriggerExit", Hit ("Player"));
		Assert.Equal (new [] { "Controls" }, Active (garage.customizationButton, garage.controls));

		GarageCustomization shop = Make ("CustomGarage").AddComponent<GarageCustomization> ();
		shop.gpManager = game;
		shop.customizationButton = Make ("ShopButton", null, false);
		shop.controls = Make ("ShopControls", null, false);
		shop.destination1 = Make ("Destination1", null, false);
		shop.destination2 = Make ("Destination2", null, false);
		Send (shop, "OnTriggerEnter", Hit ("Player"));
		Assert.True (shop.customizationButton.activeSelf);
		Send (shop, "OnTriggerExit", Hit ("Player"));
		Assert.Equal (new [] { "ShopControls" }, Active (shop.customizationButton, shop.controls));

		// LevelSelected is 0 from LoadLevel (0), which opens neither destination; 2 opens the
		// first and 5 the second.
		shop.OnGaragePurchase ();
		Assert.Empty (Active (shop.destination1, shop.destination2));
		PlayerPrefs.SetInt ("LevelSelected", 2);
		shop.OnGaragePurchase ();
		Assert.Equal (new [] { "Destination1" }, Active (shop.destination1, shop.destination2));
		PlayerPrefs.SetInt ("LevelSelected", 5);
		shop.OnGaragePurchase ();
		Assert.True (shop.destination2.activeSelf);
	}

	[Fact]
	public void FanTurnsAtItsSpeedPerSecond ()
	{
		FanRotation fan = Make ("Fan").AddComponent<FanRotation> ();
		fan.rotateYSpeed = 90;
		Steps (1);
		// Ten frames of 0.1 s at 90 degrees a second turn the fan 90 degrees, checked to 3 decimal
		// places.
		Assert.Equal (90, fan.transform.rotation.eulerAngles.y, 3);
	}

	[Fact]
	public void GarageLogsOnlyVehicles ()
	{
		GameComplete garage = Make ("Garage").AddComponent<GameComplete> ();
		foreach (string message in new [] { "OnTriggerEnter", "OnTriggerStay", "OnTriggerExit" })
			Send (garage, message, Hit ("Player"));
		Assert.DoesNotContain ("Garage", Log);
		foreach (string message in new [] { "OnTriggerEnter", "OnTriggerStay", "OnTriggerExit" })
			Send (garage, message, Hit ("Vehicle"));
		Assert.Contains ("Vehicle Entered in Garage..", Log);
		Assert.Contains ("Vehicle Staying in Garage..", Log);
		Assert.Contains ("Vehicle Exit the Garage..", Log);
	}

	[Fact]
	public void EnterExitButtonSwitchesTheCharacterOnceOneIsSet ()
	{
		IPointerClickHandler button = Make ("EnterExitButton").AddComponent<BCG_UIInteractionButton> ();
		// No character is set yet, so the click is expected to leave inVehicle false; once one is
		// set, each click flips it through BCG_EnterExitManager.Interact.
		button.OnPointerClick (new PointerEventData ());
		Assert.False (BCG_EnterExitManager.Instance.inVehicle);
		BCG_EnterExitManager.Instance.BCGCharacterPlayer = Make ("Character");
		button.OnPointerClick (new PointerEventData ());
		Assert.True (BCG_EnterExitManager.Instance.inVehicle);
		button.OnPointerClick (new PointerEventData ());
		Assert.False (BCG_EnterExitManager.Instance.inVehicle);
	}

	[Fact]
	public void DamageMessagesTakeHitPointsAndTheBarUntilDead ()
	{
		DamageManager enemy = Make ("Enemy").AddComponent<DamageManager> ();
		enemy.healthFillImage = Make ("HealthBar").AddComponent<Image> ();
		Engine.Step (0.1f);
		// SendMessage passes the boxed 20 to ApplyDamage; 100 hit points less 20 gives 80 and a
		// bar of 0.8.
		enemy.gameObject.SendMessage ("ApplyDamage", 20);
		Assert.Equal (80, enemy.hp);
		Assert.Equal (0.8f, enemy.healthFillImage.fillAmount, 3);
		Assert.DoesNotContain ("dead", Log);
		// Four more hits take 80 to 0, the point at which the death line is expected.
		for (int hit = 0; hit < 4; hit++)
			enemy.gameObject.SendMessage ("ApplyDamage", 20);
		Assert.Equal (0, enemy.hp);
		Assert.Contains ("Enemy is dead now..", Log);
	}
}
