/*
 * Checks the city mode's scripts (leaving the bus, the traffic fine, the dance, the valet) and
 * small effect scripts. Each test builds the scene's objects in code through Scenes, then drives
 * them with direct calls, SendMessage trigger hits and Engine.Run, and asserts the object states
 * that result. CityMission stores the mode and bus in PlayerPrefs before Scenes.Level and the
 * first Engine.Frame, so the level starts on them. It then wires the driver's ExitCarScript as its
 * scene holds it. Timed steps are checked on both sides of their moment: a run just short of it
 * shows no change yet, and the next tenth of a second shows it.
 */
using EVP;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using Xunit;

public class CityTests : SceneTest
{
	// The city level with bus n selected, and the driver's ExitCarScript as its scene holds it.
	static ExitCarScript CityMission (int bus = 1)
	{
		// Mode 1 is the mode that CityModeHasNoTimer in GameplayTests runs without a timer.
		PlayerPrefs.SetInt ("SelectedMode", 1);
		PlayerPrefs.SetInt ("SelectedBus", bus);
		Scenes.Level ();
		var exit = Scenes.Add<ExitCarScript> ("ExitCar");
		// These objects start active. The second Wire leaves player, joystick, FakePoliceMan and
		// DanceDialog inactive, so the tests can see them being switched on.
		Scenes.Wire (exit, true, "playerPos1 playerPos2 playerPos3 playerPos4 carKinematic1 carKinematic2 carKinematic3 carKinematic4 playerCom exitCarButton PlayerAnimator MyJoystick GPsound Dancesound speedmeter");
		Scenes.Wire (exit, false, "player joystick FakePoliceMan DanceDialog");
		// Starts off so the dance test can see the Yes button turn it on.
		exit.Dancesound.enabled = false;
		Transform[] points = { exit.playerPos1, exit.playerPos2, exit.playerPos3, exit.playerPos4 };
		// Step-out point n sits at x = n + 1, so the player's x after leaving the bus tells which
		// point was used. For example, bus 3 gives x 3.
		for (int n = 0; n < 4; n++) {
			points [n].position = new Vector3 (n + 1, 0, 10);
		}
		// The dance test expects FakePoliceMan to appear at this x of 5.
		exit.PlayerAnimator.transform.position = new Vector3 (5, 0, 5);
		// A child of PlayerAnimator that the dance test finds by name. GameObject.Find only finds
		// it while it is active in the hierarchy.
		Scenes.Make ("Harry", true, exit.PlayerAnimator.transform);
		Engine.Frame ();
		return exit;
	}

	static ChallanPositionScript FinePoint ()
	{
		var challan = Scenes.Add<ChallanPositionScript> ("ChallanPosition");
		Scenes.Wire (challan, true, "challanobjectivetext parkingpath");
		Scenes.Wire (challan, false, "challandialouge passengercharacter");
		// The animator starts disabled so the OK button can be seen turning it on.
		challan.passengercharacter.AddComponent<Animator> ().enabled = false;
		return challan;
	}

	[Fact]
	public void LeavingTheBusPutsThePlayerOutAndFreezesTheCars ()
	{
		// Bus 3 uses the third step-out point, which sits at x 3.
		ExitCarScript exit = CityMission (3);
		exit.ExitCarClicked ();
		Assert.False (exit.speedmeter.activeSelf);
		Assert.False (exit.exitCarButton.activeSelf);
		Assert.True (exit.player.activeSelf && exit.joystick.activeSelf);
		Assert.Equal (3, exit.player.transform.position.x);
		// The camera now follows the player's playerCom object, without following velocity.
		Assert.Same (exit.playerCom.transform, VehicleCameraController.instance.target);
		Assert.False (VehicleCameraController.instance.smoothFollowSettings.followVelocity);
		Assert.All (GameplayScript.instance.GameButtons, button => Assert.False (button.activeSelf));
		// The four cars are frozen (kinematic) while the player is on foot, and CarKinematicFalse
		// releases them.
		Rigidbody[] cars = { exit.carKinematic1, exit.carKinematic2, exit.carKinematic3, exit.carKinematic4 };
		Assert.All (cars, car => Assert.True (car.isKinematic));
		exit.CarKinematicFalse ();
		Assert.All (cars, car => Assert.False (car.isKinematic));
	}

	[Fact]
	public void EachOfTheFirstFourBusesHasItsStepOutPointAndBusFiveNone ()
	{
		ExitCarScript exit = CityMission ();
		// One ExitCarScript is reused for each bus, and the player is reset to x -1 each time. Bus
		// 5 leaving x at -1 shows it has no step-out point, so the position is left as it was.
		for (int bus = 1; bus <= 5; bus++) {
			PlayerPrefs.SetInt ("SelectedBus", bus);
			exit.player.transform.position = new Vector3 (-1, 0, 0);
			exit.ExitCarClicked ();
			Assert.Equal (bus <= 4 ? bus : -1, exit.player.transform.position.x);
		}
	}

	[Fact]
	public void FineTriggerOpensTheDialogOnceAndOkShowsThePassengerThenTheDance ()
	{
		ExitCarScript exit = CityMission ();
		ChallanPositionScript challan = FinePoint ();
		// A collider tagged "traffic" is ignored; only a "challan" tag opens the fine dialog.
		challan.gameObject.SendMessage ("OnTriggerEnter", Scenes.Tagged ("traffic"));
		Assert.False (challan.challandialouge.activeSelf);
		challan.gameObject.SendMessage ("OnTriggerEnter", Scenes.Tagged ("challan"));
		Assert.True (challan.challandialouge.activeSelf);
		// Opening the dialog hides MyJoystick. The test shows it again and enters again, and it
		// stays shown, so a second hit does nothing.
		Assert.False (exit.MyJoystick.activeSelf);
		exit.MyJoystick.SetActive (true);
		challan.gameObject.SendMessage ("OnTriggerEnter", Scenes.Tagged ("challan"));
		Assert.True (exit.MyJoystick.activeSelf);

		// OK closes the dialog, hides the parking path, shows the passenger with its animator on
		// and turns GPsound off. The dance dialog follows 1 s later: absent at 0.9 s, present at
		// 1.0 s.
		exit.OkButtonclicked ();
		Assert.False (challan.challandialouge.activeSelf);
		Assert.False (challan.parkingpath.activeSelf);
		Assert.True (challan.passengercharacter.activeSelf);
		Assert.True (challan.passengercharacter.GetComponent<Animator> ().enabled);
		Assert.False (exit.GPsound.enabled);
		Engine.Run (0.9f);
		Assert.False (exit.DanceDialog.activeSelf);
		Engine.Run (0.1f);
		Assert.True (exit.DanceDialog.activeSelf);
	}

	[Fact]
	public void DancingEndsTheLevelAtEighteenSecondsAndNotDancingAtTwo ()
	{
		ExitCarScript exit = CityMission ();
		// Looked up before the dance, while it is still a child of PlayerAnimator.
		GameObject harry = GameObject.Find ("Harry");
		exit.DanceDialog.SetActive (true);
		exit.DanceDialogYesButtonClicked ();
		Assert.False (exit.DanceDialog.activeSelf);
		// After 1 s, Harry has been taken out from under the hidden PlayerAnimator and stays
		// active. FakePoliceMan stands at PlayerAnimator's x of 5.
		Engine.Run (1);
		Assert.Null (harry.transform.parent);
		Assert.True (harry.activeInHierarchy);
		Assert.False (exit.PlayerAnimator.activeSelf);
		Assert.True (exit.FakePoliceMan.activeSelf);
		Assert.Equal (5, exit.FakePoliceMan.transform.position.x);
		Assert.True (exit.Dancesound.enabled);
		// Yes ends the level 18 s after the click: nothing at 1 + 16.9 s, and the complete dialog
		// at 18 s.
		Engine.Run (16.9f);
		Assert.False (GameplayScript.instance.GameCompleteDialog.activeSelf);
		Engine.Run (0.1f);
		Assert.True (GameplayScript.instance.GameCompleteDialog.activeSelf);

		// A fresh mission after a scene load. No ends the level after 2 s, and FakePoliceMan never
		// appears.
		SceneManager.LoadSceneAsync ("CityStuntMode");
		exit = CityMission ();
		exit.DanceDialogNoButtonClicked ();
		Engine.Run (1.9f);
		Assert.False (GameplayScript.instance.GameCompleteDialog.activeSelf);
		Engine.Run (0.1f);
		Assert.True (GameplayScript.instance.GameCompleteDialog.activeSelf);
		Assert.False (exit.FakePoliceMan.activeSelf);
	}

	[Fact]
	public void ValetTakesTheKeysAndBecomesThePlayer ()
	{
		ExitCarScript exit = CityMission ();
		// The hotel parking trigger, found later by name, whose collider the valet's OK turns off.
		Scenes.Add<HotelParkingScript> ("HotelParking").gameObject.AddComponent<BoxCollider> ();
		var valet = Scenes.Add<ParkingboyScript> ("ParkingBoyPoint");
		valet.gameObject.AddComponent<BoxCollider> ();
		Scenes.Wire (valet, true, "fakeparkingboy myplayer parkingboycamerapivot parkingboypath parkingboyoriginalcom arrow maincamerahandle");
		Scenes.Wire (valet, false, "parkingboyoriginal parkingboydialouge finalparkingpath parkingcharacters parkingcamera businessmankey valletboykey");
		// A collider tagged "parkingboy" opens the valet dialog.
		valet.gameObject.SendMessage ("OnTriggerEnter", Scenes.Tagged ("parkingboy"));
		Assert.True (valet.parkingboydialouge.activeSelf);

		// OK starts the handover: characters, cutscene camera and the businessman's key are shown,
		// and the player, path, arrow and main camera handle are hidden.
		valet.parkingboyokbuttonclicked ();
		Assert.True (valet.parkingcharacters.activeSelf && valet.parkingcamera.activeSelf && valet.businessmankey.activeSelf);
		Assert.False (valet.parkingboydialouge.activeSelf || valet.fakeparkingboy.activeSelf || valet.myplayer.activeSelf);
		Assert.False (valet.parkingboypath.activeSelf || valet.arrow.activeSelf || valet.maincamerahandle.activeSelf);
		Assert.False (valet.GetComponent<BoxCollider> ().enabled);
		Assert.False (GameObject.Find ("HotelParking").GetComponent<BoxCollider> ().enabled);
		// At 1.2 s the keys have swapped, and the cutscene camera is still on.
		Engine.Run (1.2f);
		Assert.False (valet.businessmankey.activeSelf);
		Assert.True (valet.valletboykey.activeSelf);
		Assert.True (valet.parkingcamera.activeSelf);
		// At 3.0 s in all, the cutscene ends and the valet becomes the player. ExitCarScript's
		// player and playerCom now hold the valet's objects, and the camera follows his pivot.
		Engine.Run (1.8f);
		Assert.False (valet.parkingcamera.activeSelf || valet.parkingcharacters.activeSelf);
		Assert.True (valet.maincamerahandle.activeSelf && valet.parkingboyoriginal.activeSelf && valet.finalparkingpath.activeSelf);
		Assert.Same (valet.parkingboycamerapivot.transform, VehicleCameraController.instance.target);
		Assert.Same (valet.parkingboyoriginal, exit.player);
		Assert.Same (valet.parkingboyoriginalcom, exit.playerCom);
	}

	[Fact]
	public void BusTurnsThirtyDegreesASecond ()
	{
		var bus = Scenes.Add<BusRotation> ("Bus");
		Engine.Run (1.5f);
		// 45 degrees after 1.5 s gives 30 degrees a second, checked to two decimals.
		Assert.Equal (45, bus.transform.eulerAngles.y, 2);
	}

	[Fact]
	public void PointerFollowsTheSelectedBusAndItsYaw ()
	{
		// Bus 2 picks the second child of Cars, index 1. The test moves and turns that car after
		// building the scene.
		PlayerPrefs.SetInt ("SelectedBus", 2);
		GameObject cars = Scenes.Make ("Cars");
		for (int n = 1; n <= 3; n++) {
			Scenes.Make ("Car" + n, true, cars.transform).transform.position = new Vector3 (n, 0, n);
		}
		var pointer = Scenes.Add<CarPointerScript> ("Pointer");
		pointer.transform.position = new Vector3 (0, 50, 0);
		pointer.transform.eulerAngles = new Vector3 (90, 0, 0);
		Transform car = cars.transform.GetChild (1);
		car.position = new Vector3 (7, 1, 8);
		car.eulerAngles = new Vector3 (5, 120, 3);
		Engine.Frame ();
		// The pointer takes the car's x and z but keeps its own height of 50.
		Assert.Equal ((7f, 50f, 8f), (pointer.transform.position.x, pointer.transform.position.y, pointer.transform.position.z));
		// The pointer takes the car's yaw of 120 and sets its x and z angles to 90, ignoring the
		// car's 5 and 3.
		Assert.Equal ((90f, 120f, 90f), (pointer.transform.eulerAngles.x, pointer.transform.eulerAngles.y, pointer.transform.eulerAngles.z));
	}

	[Fact]
	public void FlameShowsItsFourSpritesThenHidesAndAgain ()
	{
		var flame = Scenes.Add<FlameAnimation> ("Flame");
		flame.Flame = Scenes.Add<Image> ("FlameImage");
		flame.Flame.enabled = false;
		Sprite[] sprites = { flame.flame1 = new Sprite (), flame.flame2 = new Sprite (), flame.flame3 = new Sprite (), flame.flame4 = new Sprite () };
		// After the first frame, each 0.04 s step shows the next of the four sprites. One more
		// step hides the image, and the cycle repeats.
		Engine.Frame ();
		for (int pass = 0; pass < 2; pass++) {
			foreach (Sprite sprite in sprites) {
				Engine.Run (0.04f);
				Assert.True (flame.Flame.enabled);
				Assert.Same (sprite, flame.Flame.sprite);
			}
			Engine.Run (0.04f);
			Assert.False (flame.Flame.enabled);
		}
	}

	[Fact]
	public void LightsFlashBlueTwiceThenRedTwice ()
	{
		var lights = Scenes.Add<LensFlayerHandlerScript> ("Lights");
		lights.car1BL = Scenes.Add<LensFlare> ("Blue");
		lights.car1RL = Scenes.Add<LensFlare> ("Red");
		lights.car1BL.enabled = lights.car1RL.enabled = false;
		Engine.Frame ();
		// Sampling starts 0.04 s in and then steps 0.1 s per character. B means blue on and red
		// off, R means red on and blue off, and a dot means both off.
		Engine.Run (0.04f);
		foreach (char expected in "B.B..R.R..B.B") {
			Assert.Equal (expected == 'B', lights.car1BL.enabled);
			Assert.Equal (expected == 'R', lights.car1RL.enabled);
			Engine.Run (0.1f);
		}
	}

	[Fact]
	public void SlowMotionKeepsHalfSpeedAndTestAnimatorSlowsItsAnimator ()
	{
		// slowmotiontest puts timeScale back to 0.5 on every frame, as the reset to 1 shows.
		// testanimator sets its Animator's speed to 0.15.
		Scenes.Add<slowmotiontest> ("SlowMotion");
		Animator animator = Scenes.Add<Animator> ("Dancer");
		animator.gameObject.AddComponent<testanimator> ();
		Engine.Frame ();
		Assert.Equal (0.5f, Time.timeScale);
		Assert.Equal (0.15f, animator.speed);
		Time.timeScale = 1;
		Engine.Frame ();
		Assert.Equal (0.5f, Time.timeScale);
	}

	[Fact]
	public void BarrierHitTurnsNonKinematicAndTrafficCollidersComeOnAfterASecond ()
	{
		var detection = Scenes.Add<CollisionDetection> ("Bus");
		foreach (string tag in new[] { "traffic", "barrier" }) {
			BoxCollider other = Scenes.Tagged (tag);
			other.gameObject.AddComponent<Rigidbody> ().isKinematic = true;
			// Only the barrier's Rigidbody becomes non-kinematic; the traffic car's stays
			// kinematic.
			detection.gameObject.SendMessage ("OnTriggerEnter", other);
			Assert.Equal (tag == "traffic", other.GetComponent<Rigidbody> ().isKinematic);
		}

		var traffic = Scenes.Add<EnableTrafficColliders> ("Traffic");
		traffic.trafficCars = new[] { Scenes.Add<BoxCollider> ("Car1"), Scenes.Add<BoxCollider> ("Car2") };
		// Assert.All here only runs the assignment on each collider, switching both off.
		Assert.All (traffic.trafficCars, car => car.enabled = false);
		Engine.Frame ();
		// The colliders come on 1 s after the first frame: still off at 0.9 s, on at 1.0 s.
		Engine.Run (0.9f);
		Assert.All (traffic.trafficCars, car => Assert.False (car.enabled));
		Engine.Run (0.1f);
		Assert.All (traffic.trafficCars, car => Assert.True (car.enabled));
	}
}
