// The gameplay scene, opened from the level selection as the game opens it.
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

/// <summary>
/// Every test builds a fresh instance, so the GameTest constructor's reset of shared statics holds
/// at its start. The gm field is null until Open has run, and Order and Car read through it, so
/// both need Open first.
/// </summary>
public class GameplayTests : GameTest
{
	GameManager gm;

	// Chooses the vehicle and the level, and waits until the gameplay scene has opened.
	void Open (int level, int car = 1)
	{
		// Scene 2 is the level selection, which handles SelectTruck and Click. The vehicle is
		// chosen before the level, in the same order MenuTests uses.
		Engine.Load (2);
		// Choosing a level opens scene 3, and MenuTests shows that scene moving on to scene 4
		// between 0.96 s and 1.02 s. Waiting 1.1 s therefore lands inside the gameplay scene.
		Run ("click LevelSelection SelectTruck " + car, "click LevelSelection Click " + level, "wait 1.1");
		// Taken only after the wait, because Find throws until the gameplay scene's objects exist.
		gm = Get<GameManager> ("GameManager");
	}

	// Waits out the intro, starts the engine and drives until the vehicle stands at the end point.
	void DriveToCustomer (int level, int car = 1)
	{
		Open (level, car);
		// 3.5 s outlasts the intro, which ends between 3.4 s and 3.6 s. 1.1 s lets the engine
		// start settle before Drive. Once the end point sets the Rigidbody to FreezeAll,
		// CarMain.FixedUpdate stops moving the car, so driving the full 2.5 s does not carry it
		// past the end point.
		Run ("wait 3.5", "click UIManager EngineStart EngineBtn", "wait 1.1", "click MAIN Drive", "wait 2.5");
	}

	string Order { get { return gm.GO.OrderName; } }
	Transform Car { get { return gm.Bus.transform; } }

	[Fact]
	public void LevelStartsWithTheChosenLevelVehicleAndOrderThenTheIntroEndsAtStart ()
	{
		// Adds another action to scene 4's setup, so an extra Item-tagged object exists when the
		// order is built. The next line checks that no ordered slot is left null despite it.
		Engine.scenes [4] += () => new GameObject ("Hay").tag = "Item";
		Open (4, 2);
		Assert.DoesNotContain (null, gm.GO.OrderedObjects);
		Assert.True (Find ("Level4").activeSelf);
		Assert.Equal (new[] { "Truck" }, gm.Cars.Where (c => c.activeSelf).Select (c => c.name));
		Assert.Contains (Order, new[] { "Milk", "Eggs", "Corn" });
		// Besides the girl, only the child named after the order may be active under Customer.
		Assert.Equal (new[] { Order }, Find ("Customer").transform.Cast<Transform> ().Where (t => t.gameObject.activeSelf && t.name != "girl").Select (t => t.name));
		// The intro is probed on both sides of its end: still running at 3.4 s with the engine
		// button hidden, then over by 3.6 s.
		Run ("wait 3.4");
		Assert.True (Find ("IntroCamera").activeSelf);
		Assert.True (Find ("IntroCamera").transform.position.z > -15);
		Assert.False (Find ("EngineBtn").activeSelf);
		Run ("wait 0.2");
		Assert.False (Find ("IntroCamera").activeSelf);
		Assert.True (Find ("GameplayCamera").activeSelf && Find ("EngineBtn").activeSelf);
		// The vehicle stays frozen until the engine is started, after which the engine test sees
		// RigidbodyConstraints.None.
		Assert.Equal (RigidbodyConstraints.FreezeAll, Find ("Truck").GetComponent<Rigidbody> ().constraints);
		// Level index 4 is shown as "Level: 5".
		Assert.Equal ("Level: 5", Get<Text> ("LevelText").text);
		// The countdown starts at three minutes. It only runs after the intro: 13.5 s after
		// opening, about 10 s have counted and the countdown test reads 02:50.
		Assert.Equal ("03:00", Get<Text> ("TimerText").text);
	}

	[Fact]
	public void SkipEndsTheIntroAtOnceAndOnlyOnce ()
	{
		Open (0);
		// Skipping at 1 s ends the intro at once. The car then covers more than 10 units in 1.5 s
		// of driving, which shows control was handed over.
		Run ("wait 1", "click IntroCamera StartGame");
		Assert.True (Find ("GameplayCamera").activeSelf);
		Run ("click UIManager EngineStart EngineBtn", "wait 1.1", "click MAIN Drive", "wait 1.5");
		// This only passes if the skipped intro does not later freeze or move the car again.
		Assert.True (Car.position.z > 10);
	}

	[Fact]
	public void EngineStartsTheCarAndTheButtonsDriveTurnAndBrakeIt ()
	{
		Open (0);
		Run ("wait 3.5", "click UIManager EngineStart EngineBtn");
		Assert.True (Get<AudioSource> ("EngineSound").isPlaying);
		Assert.Equal (RigidbodyConstraints.None, gm.Bus.GetComponent<Rigidbody> ().constraints);
		// The 1.6 s covers the engine start-up before the idle child and the gameplay UI appear
		// and the bars settle at y 0.
		Run ("wait 1.6");
		Assert.True (Car.FindChild ("engineidle").gameObject.activeSelf && Find ("GameplayUI").activeSelf);
		Assert.False (Find ("EngineBtn").activeSelf);
		Assert.Equal (0, Y ("TopBar"));
		Assert.Equal (0, Y ("BottomBar"));

		Light brake = gm.Bus.GetComponent<CarVisuals> ().brakeLights [0];
		// With a positive steer and forward drive, CarMain.FixedUpdate adds a positive yaw each
		// step, so the car drifts to +x while moving along +z.
		Run ("click MAIN Drive", "click MAIN RightSteer", "wait 0.5");
		Assert.True (Car.position.z > 1 && Car.position.x > 0);
		Assert.Equal (0, brake.intensity);
		// Brake lights go to intensity 8. Positions are compared exactly, so the car must not move
		// at all, not merely slow down.
		Run ("click MAIN IdleSteer", "click MAIN ReverseBrake");
		Assert.Equal (8, brake.intensity);
		Vector3 at = Car.position;
		Run ("wait 0.2");
		Assert.Equal (at, Car.position);
		// With isBrake set, CarMain.FixedUpdate returns early, so pressing Drive alone leaves the
		// car where it was.
		Run ("click MAIN Idle", "click MAIN Drive", "click MAIN isBrake true", "wait 0.2");
		Assert.Equal (at, Car.position);
	}

	[Fact]
	public void HudButtonsSwitchLightsSoundsLifterCamerasGearAndBriefing ()
	{
		Open (0);
		Run ("wait 3.5", "click UIManager EngineStart EngineBtn", "wait 1.1");
		// Lights on means the directional light goes to 0, the bus lights come on and the button
		// shows LightOff. Toggling back restores 0.5.
		Run ("click UIManager LightsToggle LightsBtn");
		Assert.Equal (0, gm.Directional.intensity);
		Assert.True (gm.busLights.activeSelf);
		Assert.Equal ("LightOff", Get<RawImage> ("LightsBtn").texture.name);
		Run ("click UIManager LightsToggle LightsBtn");
		Assert.Equal (0.5f, gm.Directional.intensity);
		Assert.Equal ("LightOn", Get<RawImage> ("LightsBtn").texture.name);
		Run ("click UIManager SirenToggle");
		Assert.True (gm.SirenSound.isPlaying);
		// Stopping first proves that Play starts the horn by itself.
		Run ("click UIManager hornSoundStop", "click UIManager hornSoundPlay");
		Assert.True (Get<AudioSource> ("Horn").isPlaying);
		Run ("click UIManager SirenToggle");
		Assert.False (gm.SirenSound.isPlaying);
		Run ("click UIManager LiftUpBtnPressed");
		Assert.Equal ("LifterUp", Get<RawImage> ("LiftUpBtn").texture.name);
		Run ("click UIManager LiftUpBtnPressed");
		Assert.Equal ("LifterDown", Get<RawImage> ("LiftUpBtn").texture.name);

		// The first ChangeCamTarget selects CamPos. A second one followed by ReverseCam selects
		// the ReverseCam anchor.
		Run ("click GameManager ChangeCamTarget");
		Assert.Same (gm.CamPos, gm.currentCamTarget);
		Run ("click GameManager ChangeCamTarget", "click UIController ReverseCam");
		Assert.Equal ("ReverseCam", gm.currentCamTarget.name);
		float behind = Find ("GameplayCamera").transform.position.z;
		// ChangeCam swaps the follow camera to the front view. The car still faces +z, and one
		// 0.02 s wait lets LateUpdate place the camera ahead of the car.
		Run ("click MAIN ChangeCam", "wait 0.02");
		Assert.True (Find ("GameplayCamera").transform.position.z > behind);
		// changeCamera flips the far clip plane between 1 and 200.
		Run ("click MAIN changeCamera");
		Assert.Equal (1, Get<Camera> ("GameplayCamera").far);
		Run ("click MAIN changeCamera");
		Assert.Equal (200, Get<Camera> ("GameplayCamera").far);

		UIController controls = Get<UIController> ("UIController");
		Run ("click UIController SteerLeft", "click UIController HitGasDown", "click UIController Gear_Reverse");
		// All four values are compared in one tuple: steering to the left gives -0.67, the reverse
		// gear gives gear 1 with isAccelerate -1, and the handle moves to y -64.3.
		Assert.Equal ((-0.67f, 1f, -1f, -64.3f), (controls.SteerValue, controls.gearNo, controls.isAccelerate, Y ("GearHandle")));
		Run ("click UIController ReverseBtnPressed");
		Assert.True (controls.isReverse);
		Run ("click GameManager PlayReverseSound");
		Assert.Equal (1, Car.FindChild ("reversebeep").GetComponent<AudioSource> ().volume);
		Run ("click GameManager StopReverseSound");
		Assert.Equal (0, Car.FindChild ("reversebeep").GetComponent<AudioSource> ().volume);

		// After 3.6 s the level animation is hidden and the briefing panel sits at y 0 on screen.
		Run ("click GameManager StartAnimationDone", "click GameManager StartGame", "wait 3.6");
		Assert.False (Find ("LevelAnimation").activeSelf);
		Assert.Equal (0, Y ("BriefingPanel"));
	}

	[Fact]
	public void AtTheEndPointTheOrderedItemIsServedAndNoOtherOne ()
	{
		DriveToCustomer (0);
		Assert.Equal (RigidbodyConstraints.FreezeAll, gm.Bus.GetComponent<Rigidbody> ().constraints);
		// Arrival freezes the car, shows the tap hint, sets ServeBool and hides the gameplay UI.
		Assert.True (Find ("TapHint").activeSelf && CarMain.ServeBool);
		Assert.False (Find ("GameplayUI").activeSelf || Find ("DetectedItem").activeSelf);
		// Picks whichever item is not the order, so a wrong tap is always tested.
		string other = new[] { "Milk", "Eggs", "Corn" }.First (i => i != Order);
		Run ("tap " + other, "wait 4");
		// A wrong item stays in place with its Indication shown, and the level goes on.
		Assert.True (Find (other).activeSelf && Find (other).transform.FindChild ("Indication").gameObject.activeSelf);
		Assert.Equal (GameManager.GameState.InGame, gm.gameState);

		// The right item disappears, the customer cheers and claps, and the level succeeds.
		Run ("tap " + Order, "wait 4");
		Assert.False (Find (Order).activeSelf);
		Assert.True (Find ("Customer").transform.FindChild ("HappyFace").gameObject.activeSelf);
		Assert.True (Find ("Customer").transform.FindChild ("girl").GetComponent<Animator> ().GetBool ("Clap"));
		Assert.Equal (GameManager.GameState.LevelSuccess, gm.gameState);
	}

	[Fact]
	public void FromLevel9TheSecondCustomerIsServedFartherOnWithAnotherOrder ()
	{
		// The second customer orders no Milk.
		Engine.scenes [4] += () => Get<NewOrder> ("SecondCustomer").Order = Get<NewOrder> ("SecondCustomer").Order.Skip (1).ToArray ();
		// From level 9 a second customer waits farther along the road.
		DriveToCustomer (9);
		NewOrder second = Get<NewOrder> ("SecondCustomer");
		Assert.DoesNotContain (null, second.OrderedObjects);
		// The second order must differ from the first and is Eggs or Corn.
		Assert.NotEqual (Order, second.OrderName);
		Assert.Contains (second.OrderName, new[] { "Eggs", "Corn" });
		Run ("tap " + Order, "wait 4");
		// Serving the first order counts one serve and moves the second customer onto EndPoint0.
		Assert.Equal (1, CarMain.serveCounts);
		Assert.Equal (second.transform.position, Find ("EndPoint0").transform.position);
		Run ("wait 2.5");
		// 2.5 s later the car has driven past z 35 to the second stop, and ServeBool is set again.
		Assert.True (Car.position.z > 35 && CarMain.ServeBool);
		Run ("tap " + second.OrderName, "wait 8");
		Assert.True (second.HappyFace.activeSelf);
		Assert.Equal (GameManager.GameState.LevelSuccess, gm.gameState);
	}

	/// <summary>
	/// Row 0,0,1: finishing the highest open level unlocks one more. Row 2,4,4: finishing a lower
	/// level leaves the unlock at 4. Row 19,19,19: 19 is the cap.
	/// </summary>
	[Theory]
	[InlineData (0, 0, 1)]
	[InlineData (2, 4, 4)]
	[InlineData (19, 19, 19)]
	public void LevelSuccessUnlocksTheNextLevelOnlyAfterTheHighestUpTo19 (int level, int unlocked, int after)
	{
		PlayerPrefs.SetInt ("UnlockLevel", unlocked);
		Open (level);
		Run ("wait 3.5", "click UIManager EngineStart EngineBtn", "wait 1.1", "click GameManager LevelSuccess", "wait 0.6");
		// Exactly one interstitial request is expected.
		Assert.Equal (1, Printed ("interstitial 4 requested"));
		Assert.Equal (after, PlayerPrefs.GetInt ("UnlockLevel"));
		Assert.Equal (0, Y ("LevelSuccessPanel"));
		Assert.Equal (RigidbodyConstraints.FreezeAll, gm.Bus.GetComponent<Rigidbody> ().constraints);
	}

	[Fact]
	public void HitsLowerTheDamageSliderAndAtZeroTheBusCrashes ()
	{
		Open (0);
		// Each hit lowers the slider from 1 by the given amount. The first hit leaves 0.6, the
		// second 0.2 with play still going, and the third takes it to zero or below, which fails
		// the level.
		Run ("wait 3.6", "click GameManager ShowTrafficText 0.4");
		// Compared to three decimals because the slider holds a float.
		Assert.Equal (0.6, gm.damageSlider.value, 3);
		Assert.True (gm.TrafficText.activeSelf);
		Run ("wait 2.1");
		// The traffic text hides again within 2.1 s.
		Assert.False (gm.TrafficText.activeSelf);
		Run ("click GameManager ShowTrafficText 0.4");
		Assert.Equal (GameManager.GameState.InGame, gm.gameState);
		Run ("click GameManager ShowTrafficText 0.4", "wait 2.1");
		Assert.Equal (GameManager.GameState.LevelFail, gm.gameState);
		Assert.Equal ("Bus Crashed", Get<Text> ("GameOverText").text);
		Assert.Equal (1, Printed ("interstitial 5 requested"));
	}

	[Fact]
	public void TheCountdownRunsDownAndAt0001TheLevelFailsWithTimeOver ()
	{
		Open (0);
		Run ("wait 13.5");
		Assert.Equal ("02:50", Get<Text> ("TimerText").text);
		// 13.5 s plus 168 s is 181.5 s, and the level is still running. By 182.1 s it has failed
		// with 00:01 still displayed.
		Run ("wait 168");
		Assert.Equal (GameManager.GameState.InGame, gm.gameState);
		Run ("wait 0.6");
		Assert.Equal ("00:01", Get<Text> ("TimerText").text);
		Assert.Equal (GameManager.GameState.LevelFail, gm.gameState);
		Assert.Equal (1, Printed ("interstitial 5 requested"));
		Run ("wait 1.7");
		// The fail panel is still off screen 1.7 s later. After a further 0.9 s it is in place
		// with "Time Over".
		Assert.Equal (-1000, Y ("LevelFailPanel"));
		Run ("wait 0.9");
		Assert.Equal ("Time Over", Get<Text> ("GameOverText").text);
		Assert.Equal (0, Y ("LevelFailPanel"));
	}

	[Fact]
	public void StopsCountDownShowTheEndPointAfterTheLastAndThenTheLevelEnds ()
	{
		Open (0);
		Run ("wait 3.6");
		// Hidden by hand, so the end point's reappearance can only come from the stop handling.
		gm.EndPoint.SetActive (false);
		// At level 0 one StopDone does not bring the end point back. The second does, and only
		// then does CheckLevelEnd report success.
		Run ("click GameManager CheckLevelEnd", "click GameManager StopDone");
		Assert.False (gm.EndPoint.activeSelf);
		Assert.Equal (GameManager.GameState.InGame, gm.gameState);
		Run ("click GameManager StopDone");
		Assert.True (gm.EndPoint.activeSelf);
		Run ("click GameManager CheckLevelEnd");
		Assert.Equal (GameManager.GameState.LevelSuccess, gm.gameState);
	}

	[Fact]
	public void PauseResumeRestartNextAndHome ()
	{
		Open (0);
		// Pausing stops time, slides the pause panel to y 0, hides the gameplay UI and requests
		// interstitial 3.
		Run ("wait 3.5", "click UIManager EngineStart EngineBtn", "wait 1.1", "click UIManager PauseBtnPressed", "wait 0.6");
		Assert.Equal (0, Time.timeScale);
		Assert.Equal (0, Y ("PausePanel"));
		Assert.False (Find ("GameplayUI").activeSelf);
		Assert.Equal (1, Printed ("interstitial 3 requested"));
		Run ("click UIManager ResumeBtnPressed", "wait 0.6");
		Assert.Equal (1, Time.timeScale);
		Assert.Equal (-1000, Y ("PausePanel"));
		Assert.True (Find ("GameplayUI").activeSelf);

		// Home opens scene 0 and sets the time scale back to 1, even though pausing had set it to
		// 0.
		Run ("click UIManager PauseBtnPressed", "click UIManager HomeBtnPressed", "wait 0.02");
		Assert.Equal ((0, 1f), (Application.loadedLevel, Time.timeScale));
		// A scene change replaces the objects, so the gameplay scene is opened again before each
		// further button.
		Open (0);
		Run ("click UIManager PauseBtnPressed", "click UIManager RestartBtnPressed", "wait 0.02");
		// Restart reopens scene 2 with the time scale at 1.
		Assert.Equal ((2, 1f), (Application.loadedLevel, Time.timeScale));
		Open (0);
		Run ("click UIManager NextBtnPressed", "wait 0.02");
		Assert.Equal (1, Printed ("interstitial 1 requested"));
		// Next requests interstitial 1 and opens the scene held in Load.LevelToLoad.
		Assert.Equal (Load.LevelToLoad, Application.loadedLevel);
	}

	[Fact]
	public void ChangeTargetCarHandsControlCameraAnchorAndEndPointToTheNextVehicle ()
	{
		Open (0, 0);
		// Starts with Cars[0]. ChangeTargetCar then hands everything over to Cars[1].
		Run ("wait 3.5", "click UIManager EngineStart EngineBtn", "wait 1.1", "click GameManager ChangeTargetCar");
		Assert.Same (gm.Cars [1], gm.Bus);
		Assert.False (gm.Cars [0].activeSelf);
		// The end point follows the vehicle index, so Cars[1] gets endpointsList[1].
		Assert.Same (gm.endpointsList [1], gm.EndPoint);
		Assert.True (gm.EndPoint.activeSelf && Car.FindChild ("engineidle").gameObject.activeSelf);
		Assert.Same (Car.FindChild ("SideCam").gameObject, gm.AnimatedCam);
		Run ("click MAIN Drive", "wait 0.5");
		Assert.True (Car.position.z > 1);
		// The follow camera now tracks the new vehicle, which the drive command also moves.
		Assert.Same (Car, Get<SmoothFollow> ("GameplayCamera").target);
	}
}
