// Menu, vehicle selection, level selection and loading, driven through the example
// host's scenes and commands.
using System;
using System.IO;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

[assembly: CollectionBehavior (DisableTestParallelization = true)]

/// <summary>
/// Static game state outlives a test instance, so it is reset here at the start of every test.
/// </summary>
public abstract class GameTest : IDisposable
{
	/// <summary>
	/// Collects everything printed during the test, for Printed to count.
	/// </summary>
	readonly StringWriter output = new StringWriter ();
	/// <summary>
	/// Kept so Dispose can put the real console back.
	/// </summary>
	readonly TextWriter console = Console.Out;

	protected GameTest ()
	{
		// Redirected first, so any text the following setup prints is captured too.
		Console.SetOut (output);
		Scenes.Register ();
		// Cleared so unlocks, purchases and settings from earlier tests do not carry over.
		PlayerPrefs.values.Clear ();
		Time.timeScale = 1;
		MainMenu.Feedback = false;
		LoadingTimer.iterator = 0;
		CarMain.ServeBool = false;
		Load.LevelToLoad = 0;
	}

	public void Dispose () { Console.SetOut (console); }

	// How often the game and the stand-ins have printed the text.
	protected int Printed (string text) { return output.ToString ().Split (text).Length - 1; }

	/// <summary>
	/// Commands run in order, so a wait lets earlier clicks take effect before the next command.
	/// </summary>
	protected static void Run (params string[] commands) { Array.ForEach (commands, Host.Command); }
	/// <summary>
	/// Inactive objects are found too, which is why tests can check activeSelf on them. With
	/// duplicate names the first match wins, and First throws when no object has the name.
	/// </summary>
	protected static GameObject Find (string name) { return Engine.objects.First (o => o.name == name); }
	protected static T Get<T> (string name) where T : class { return Find (name).GetComponent<T> (); }
	protected static float X (string name) { return Find (name).transform.position.x; }
	/// <summary>
	/// Panels sit at y 0 on screen and at -1000 off screen.
	/// </summary>
	protected static float Y (string name) { return Find (name).transform.position.y; }
}

public class MenuTests : GameTest
{
	[Fact]
	public void PlayShowsLoadingAsksInterstitial1AndOpensVehicleSelection4sLater ()
	{
		// At 3.9 s the loading image shows and interstitial 1 has been requested, but scene 0 is
		// still open. By 4.1 s scene 1 is open.
		Engine.Load (0);
		Run ("click MainMenu Play", "wait 3.9");
		Assert.True (Find ("LoadingImg").activeSelf);
		Assert.Equal (1, Printed ("interstitial 1 requested"));
		Assert.Equal (0, Application.loadedLevel);
		Run ("wait 0.2");
		Assert.Equal (1, Application.loadedLevel);
	}

	[Fact]
	public void SettingsSlideSoundAndMusicSwapAndTimeScaleToggles ()
	{
		Engine.Load (0);
		// A wait of 0.6 s lets a slide finish. Settings moves its popup to y 0 and PlayObj to
		// -1000, and the cross button reverses both.
		Run ("click MainMenu SettingsBtn", "wait 0.6");
		Assert.Equal (0, Y ("SettingPop"));
		Assert.Equal (-1000, Y ("PlayObj"));
		Run ("click MainMenu CrossBtn", "wait 0.6");
		Assert.Equal (-1000, Y ("SettingPop"));
		Assert.Equal (0, Y ("PlayObj"));

		// Prefs were cleared, so the first click turns sound on and the second turns it off,
		// storing Sound as 0.
		Run ("click MainMenu SoundBtn SoundBtn");
		Assert.True (AppController.IsSound);
		Assert.Equal ("On", Get<Image> ("SoundBtn").sprite.name);
		Run ("click MainMenu SoundBtn SoundBtn");
		Assert.False (AppController.IsSound);
		Assert.Equal (0, PlayerPrefs.GetInt ("Sound"));
		Assert.Equal ("Off", Get<Image> ("SoundBtn").sprite.name);

		// Music is checked against its own earlier state, so the test holds whichever way it
		// starts.
		bool music = AppController.IsMusic;
		Run ("click MainMenu MusicBtn MusicBtn");
		Assert.Equal (!music, AppController.IsMusic);
		Assert.Equal (!music, Get<AudioSource> ("SoundObj").isPlaying);
		Run ("click MainMenu MusicBtn MusicBtn");
		Assert.Equal (music, Get<AudioSource> ("SoundObj").isPlaying);

		// Only the values 1 and 0 swap with each other. A scale of 0.5 is left as it is.
		Run ("click MainMenu ChangeTimeScale");
		Assert.Equal (0, Time.timeScale);
		Run ("click MainMenu ChangeTimeScale");
		Assert.Equal (1, Time.timeScale);
		Time.timeScale = 0.5f;
		Run ("click MainMenu ChangeTimeScale");
		Assert.Equal (0.5f, Time.timeScale);
	}

	[Fact]
	public void FeedbackPopupComesEveryOtherVisitAndLaterSlidesItAway ()
	{
		// MainMenu.Feedback starts false in every test. The popup stays hidden on the first visit,
		// shows on the second and is hidden again on the third.
		Engine.Load (0);
		Run ("wait 0.6");
		Assert.Equal (-1000, Y ("FeedbackPop"));
		Engine.Load (0);
		Run ("wait 0.6");
		Assert.Equal (0, Y ("FeedbackPop"));
		Assert.Equal (-1000, Y ("PlayObj"));
		Run ("click MainMenu LaterBtn", "wait 0.6");
		Assert.Equal (-1000, Y ("FeedbackPop"));
		Assert.Equal (0, Y ("PlayObj"));
		Engine.Load (0);
		Run ("wait 0.6");
		Assert.Equal (-1000, Y ("FeedbackPop"));
	}

	[Fact]
	public void RateUsAndMoreGamesOpenTheirStorePages ()
	{
		Engine.Load (0);
		// Each store button opens exactly one page.
		Run ("click MainMenu RateUs", "click MainMenu MoreGame");
		Assert.Equal (1, Printed ("OpenURL: https://play.google.com/store/apps/details?id="));
		Assert.Equal (1, Printed ("OpenURL: https://play.google.com/store/apps/developer?id="));
	}

	[Fact]
	public void MenuInterstitialIsShownOnceAfter7sOnAFirstVisitAtOnceAfterOneLoading ()
	{
		Engine.Load (0);
		// Nothing is shown at 6.9 s, and the music object is still off. By 11.9 s the interstitial
		// has appeared once.
		Run ("wait 6.9");
		Assert.Equal (0, Printed ("Chartboost: interstitial shown"));
		Assert.False (Find ("SoundObj").activeSelf);
		Run ("wait 5");
		Assert.Equal (1, Printed ("Chartboost: interstitial shown"));

		Run ("click MainMenu Play");
		// After one loading the iterator is 1. The interstitial then shows within 0.6 s, and no
		// second one follows in the next 5 s.
		Engine.Load (0);
		Run ("wait 0.6");
		Assert.Equal (1, LoadingTimer.iterator);
		Assert.True (Find ("SoundObj").activeSelf);
		Assert.Equal (2, Printed ("Chartboost: interstitial shown"));
		Run ("wait 5");
		Assert.Equal (2, Printed ("Chartboost: interstitial shown"));
	}

	[Fact]
	public void TappingAVehicleChoosesItAndOpensLevelsUnlessItIsLocked ()
	{
		Engine.Load (1);
		// Truck and Tractor start locked, so tapping them leaves scene 1. Car is open and sets
		// CarNumber 1.
		Run ("tap Truck", "wait 0.1", "tap Tractor", "wait 0.1");
		Assert.Equal (1, Application.loadedLevel);
		Assert.True (Find ("Lock1").activeSelf);
		Run ("tap Car", "wait 0.02");
		Assert.Equal (1, CarMain.CarNumber);
		Assert.Equal (2, Application.loadedLevel);

		Engine.Load (1);
		// Once bought, Tractor sets CarNumber 0 and Truck sets 2.
		Get<TractorSelection> ("VehicleSelection").PurchaseSuccessful ("test");
		Run ("tap Tractor", "wait 0.02");
		Assert.Equal (0, CarMain.CarNumber);
		Engine.Load (1);
		Run ("tap Truck", "wait 0.02");
		Assert.Equal (2, CarMain.CarNumber);
		Assert.Equal (2, Application.loadedLevel);
	}

	[Fact]
	public void NextAndBackMoveTheCameraOneVehicleAtATimeWithinTheRow ()
	{
		Engine.Load (1);
		// Back at the first vehicle leaves the camera at x 0.
		Run ("click VehicleSelection Click Back", "wait 0.6");
		Assert.Equal (0, X ("Main Camera"));
		// A Next pressed while the camera is still moving adds no step, so the camera settles at
		// 9.2 rather than 18.4.
		Run ("click VehicleSelection Click Next", "wait 0.2", "click VehicleSelection Click Next");
		Assert.InRange (X ("Main Camera"), 0.1, 9.1);
		Run ("wait 0.4");
		Assert.Equal (9.2, X ("Main Camera"), 3);
		// Vehicles sit 9.2 apart, and two further Next presses stop at the third vehicle, at 18.4.
		Run ("click VehicleSelection Click Next", "wait 0.6", "click VehicleSelection Click Next", "wait 0.6");
		Assert.Equal (18.4, X ("Main Camera"), 3);
		Run ("click VehicleSelection Click Back", "wait 0.6");
		Assert.Equal (9.2, X ("Main Camera"), 3);
	}

	[Fact]
	public void UnlockAllIsAnsweredUnpaidAndAPurchaseThatSucceedsIsKept ()
	{
		Engine.Load (1);
		// The unlock request comes back unpaid, so all locks, the button and CarsPurchased stay as
		// they were.
		Run ("click VehicleSelection clickToUnlock", "wait 0.1");
		Assert.Equal (1, Printed ("was not purchased"));
		Assert.True (Find ("Lock1").activeSelf && Find ("Lock2").activeSelf && Find ("UnlockButton").activeSelf);
		Assert.Equal (0, PlayerPrefs.GetInt ("CarsPurchased"));

		// A successful purchase clears the locks at once, and they stay cleared after reloading
		// the scene.
		Get<TractorSelection> ("VehicleSelection").PurchaseSuccessful ("test");
		Assert.False (Find ("Lock1").activeSelf || Find ("Lock2").activeSelf || Find ("UnlockButton").activeSelf);
		Engine.Load (1);
		Assert.False (Find ("Lock1").activeSelf || Find ("Lock2").activeSelf || Find ("UnlockButton").activeSelf);
	}

	[Fact]
	public void LevelsUpToUnlockLevelAreOpenAndChoosingOneLoadsIt ()
	{
		PlayerPrefs.SetInt ("UnlockLevel", 3);
		Engine.Load (2);
		// With UnlockLevel 3, levels 0 to 3 are open. Range 4,16 covers levels 4 to 19, which are
		// all locked.
		Assert.All (Enumerable.Range (0, 4), i => Assert.False (Find ("Lock" + i).activeSelf));
		Assert.All (Enumerable.Range (4, 16), i => Assert.True (Find ("Lock" + i).activeSelf));
		// Truck 2 and level 3 request interstitial 2, store LevelNumber 3 and open the loading
		// scene, 3.
		Run ("click LevelSelection SelectTruck 2", "click LevelSelection Click 3", "wait 0.02");
		Assert.Equal (2, CarMain.CarNumber);
		Assert.Equal (1, Printed ("interstitial 2 requested"));
		Assert.Equal (3, PlayerPrefs.GetInt ("LevelNumber"));
		Assert.Equal (3, Application.loadedLevel);

		Engine.Load (2);
		Run ("click LevelSelection BackToMain", "wait 0.02");
		Assert.Equal (0, Application.loadedLevel);
	}

	[Fact]
	public void LoadingOpensGameplayAfter1sAndASwitchedOnLoadOpensItsLevelAtOnce ()
	{
		Engine.Load (3);
		// The loading scene waits about a second: it is still open at 0.96 s and has opened scene
		// 4 by 1.02 s.
		Run ("wait 0.96");
		Assert.Equal (3, Application.loadedLevel);
		Run ("wait 0.06");
		Assert.Equal (4, Application.loadedLevel);

		// Turning the Loading object back on with LevelToLoad 1 opens scene 1 within 0.02 s.
		Load.LevelToLoad = 1;
		Find ("Loading").SetActive (true);
		Run ("wait 0.02");
		Assert.Equal (1, Application.loadedLevel);
	}
}
