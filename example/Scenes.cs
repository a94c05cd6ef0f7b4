// Example host, part 1: the game's five scenes, built in code with the plainest objects that its
// scripts look up, in place of the Unity scene files. Art and sound are blank placeholders.
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using UnityEngine;
using UnityEngine.UI;

public static class Scenes
{
	static readonly string[] Items = { "Milk", "Eggs", "Corn" };

	public static void Register ()
	{
		Engine.scenes [0] = Menu;
		Engine.scenes [1] = Vehicles;
		Engine.scenes [2] = Levels;
		Engine.scenes [3] = () => Make ("Loading").AddComponent<Load> ().LoadSelection = true;
		Engine.scenes [4] = Gameplay;
	}

	static GameObject Make (string name, GameObject parent = null, float x = 0, float z = 0, string tag = "Untagged", bool active = true)
	{
		GameObject o = new GameObject (name) { tag = tag };
		o.transform.parent = parent?.transform;
		o.transform.localPosition = new Vector3 (x, 0, z);
		o.SetActive (active);
		return o;
	}

	// A popup or panel that its TweenPosition slides from off screen (factor 0) to its place (factor 1).
	static GameObject Panel (string name, bool shown = false)
	{
		GameObject o = Make (name);
		TweenPosition t = o.AddComponent<TweenPosition> ();
		t.from = new Vector3 (0, -1000, 0);
		t.duration = 0.5f;
		t.enabled = false;
		t.tweenFactor = shown ? 1 : 0;
		o.transform.localPosition = shown ? t.to : t.from;
		return o;
	}

	static GameObject Trigger (string name, float x, float z, string tag = "Untagged", bool active = true)
	{
		GameObject o = Make (name, x: x, z: z, tag: tag, active: active);
		o.AddComponent<BoxCollider> ().isTrigger = true;
		return o;
	}

	static void Menu ()
	{
		MainMenu menu = Make ("MainMenu").AddComponent<MainMenu> ();
		menu.PlayObj = Panel ("PlayObj", true);
		menu.SettingPop = Panel ("SettingPop");
		menu.FeedbackPop = Panel ("FeedbackPop");
		menu.SoundObj = Make ("SoundObj", active: false);
		menu.SoundObj.AddComponent<AudioSource> ();
		menu.LoadingImg = Make ("LoadingImg", active: false);
		menu.LoadingImg.AddComponent<LoadingTimer> ();
		menu.On = new Sprite { name = "On" };
		menu.Off = new Sprite { name = "Off" };
		Make ("SoundBtn").AddComponent<Image> ().sprite = AppController.IsSound ? menu.On : menu.Off;
		Make ("MusicBtn").AddComponent<Image> ().sprite = AppController.IsMusic ? menu.On : menu.Off;
	}

	static void Vehicles ()
	{
		Make ("Main Camera", z: -10, tag: "MainCamera").AddComponent<Camera> ();
		string[] names = { "Car", "Tractor", "Truck" };
		for (int i = 0; i < names.Length; i++)
			Make (names [i], x: 9.2f * i).AddComponent<BoxCollider> ();
		GameObject[] locks = { null, Make ("Lock1"), Make ("Lock2") };
		GameObject selection = Make ("VehicleSelection");
		SelectTractor select = selection.AddComponent<SelectTractor> ();
		select.Lock = locks;
		select.Loading = Make ("Loading", active: false);
		TractorSelection browse = selection.AddComponent<TractorSelection> ();
		browse.Locks = locks;
		browse.UnlockButton = Make ("UnlockButton");
	}

	static void Levels ()
	{
		MunuScript levels = Make ("LevelSelection").AddComponent<MunuScript> ();
		levels.Lock = Enumerable.Range (0, 20).Select (i => Make ("Lock" + i)).ToArray ();
		levels.LoadingScreen = Make ("LoadingScreen", active: false);
	}

	static GameObject Vehicle (string name)
	{
		GameObject car = Make (name, active: false);
		car.AddComponent<Rigidbody> ();
		car.AddComponent<BoxCollider> ();
		car.AddComponent<CarVisuals> ().brakeLights = new[] { Make ("BrakeLightL", car).AddComponent<Light> (), Make ("BrakeLightR", car).AddComponent<Light> () };
		Make ("CamPos", car, z: -6);
		Make ("SideCam", car, x: 6);
		Make ("engineidle", car, active: false).AddComponent<AudioSource> ();
		Make ("reversebeep", car).AddComponent<AudioSource> ().volume = 0;
		GameObject trolley = Make ("trolley", car, z: -3);
		trolley.AddComponent<Rigidbody> ().constraints = RigidbodyConstraints.FreezeAll;
		Make ("Back", trolley).AddComponent<BoxCollider> ().enabled = false;
		Make ("ReverseCam", car, z: 6);
		Make ("Lifter", car).AddComponent<Animation> ();
		return car;
	}

	// A customer: a trigger with the girl who claps, an order bubble for each item and two faces.
	static GameObject Customer (string name, string tag, float x, float z, out GameObject[] bubbles)
	{
		GameObject customer = Trigger (name, x, z, tag);
		GameObject girl = Make ("girl", customer);
		girl.AddComponent<AudioSource> ();
		girl.AddComponent<Animator> ();
		bubbles = Items.Select (item => Make (item, customer, active: false)).ToArray ();
		Make ("SadFace", customer, active: false);
		Make ("HappyFace", customer, active: false);
		return customer;
	}

	static GameObject Child (GameObject o, string name) { return o.transform.FindChild (name).gameObject; }

	// Level START at the origin facing +z; the end point ahead, the first customer beside it and the second one farther on.
	static void Gameplay ()
	{
		GameObject manager = Make ("GameManager");
		GameManager gm = manager.AddComponent<GameManager> ();
		TimerScript timer = manager.AddComponent<TimerScript> ();
		timer.countDownSeconds = 180;
		timer.countDownText = Make ("TimerText").AddComponent<Text> ();
		Make ("LevelText").AddComponent<Text> ().gameObject.AddComponent<LevelText> ();

		gm.Levels = Enumerable.Range (0, 20).Select (i => Make ("Level" + i, active: false)).ToArray ();
		foreach (GameObject level in gm.Levels)
			Make ("START", level);
		gm.Cars = new[] { "Tractor", "Car", "Truck" }.Select (Vehicle).ToArray ();
		GameObject playCamera = Make ("GameplayCamera", tag: "MainCamera", active: false);
		playCamera.AddComponent<Camera> ();
		GameObject main = Make ("MAIN");
		CarMain carMain = main.AddComponent<CarMain> ();
		carMain.Cars = gm.Cars;
		carMain.MainCamera = playCamera.AddComponent<SmoothFollow> ();
		main.AddComponent<UIControllerEdy> ().MainCamera = playCamera;

		GameObject intro = Make ("IntroCamera", z: -15);
		intro.AddComponent<Camera> ();
		GameStart start = intro.AddComponent<GameStart> ();
		start.cam = intro;
		start.GamePlayCam = playCamera;
		start.Cars = gm.Cars;
		start.RainObj = Make ("Rain", active: false);
		start.AnimObj = Make ("IntroAnimation");
		start.SkipBtn = Make ("SkipBtn");

		// The items come before the customers' bubbles of the same names, so that a tap by name finds the item.
		GameObject targetChange = Trigger ("targetChange", -6, 20);
		for (int i = 0; i < Items.Length; i++) {
			GameObject item = Make (Items [i], x: -3, z: 14 + 2 * i, tag: "Item");
			item.AddComponent<BoxCollider> ();
			item.AddComponent<ServeOrder> ().target1 = targetChange.transform;
			Make ("Indication", item);
		}
		Make ("DetectedItem", tag: "DetectedItem");

		GameObject first = Customer ("Customer", "Destination", -12, 20, out GameObject[] bubbles);
		GenerateOrder order = first.AddComponent<GenerateOrder> ();
		order.Order = bubbles;
		order.ServingObjects = new List<GameObject> ();
		order.SadFace = Child (first, "SadFace");
		order.HappyFace = Child (first, "HappyFace");
		GameObject second = Customer ("SecondCustomer", "NewOrder", 0, 40, out bubbles);
		NewOrder newOrder = second.AddComponent<NewOrder> ();
		newOrder.GO = order;
		newOrder.Order = bubbles;
		newOrder.SadFace = Child (second, "SadFace");
		newOrder.HappyFace = Child (second, "HappyFace");

		gm.endpointsList = Enumerable.Range (0, gm.Cars.Length).Select (i => Trigger ("EndPoint" + i, 0, 20, "EndPoint", i == 0)).ToList ();
		gm.endpointsList.ForEach (e => e.AddComponent<EndPointCollision> ().NO = newOrder);
		gm.EndPoint = gm.endpointsList [0];
		gm.StopsCount = 2;
		gm.CurrentLevelNum = 1;
		gm.LvlAnimationObjects = new[] { Make ("LevelAnimation") };
		gm.briefingPanel = Panel ("BriefingPanel");
		gm.briefingPanel.SetActive (false);
		gm.TapHint = Make ("TapHint", active: false);
		gm.TrafficText = Make ("TrafficText", active: false);
		gm.CamPos = Make ("CameraAnchor");
		gm.EngineSound = Make ("EngineSound").AddComponent<AudioSource> ();
		gm.Directional = Make ("DirectionalLight").AddComponent<Light> ();
		gm.Directional.intensity = 0.5f;
		gm.busLights = Make ("BusLights", active: false);
		gm.damageSlider = Make ("DamageSlider").AddComponent<Slider> ();
		gm.damageSlider.value = 1;
		gm.Map = Make ("Map", active: false);
		gm.SirenSound = Make ("Siren").AddComponent<AudioSource> ();

		UIManager ui = Make ("UIManager").AddComponent<UIManager> ();
		ui.hornSound = Make ("Horn").AddComponent<AudioSource> ();
		ui.Loading = Make ("Loading", active: false);
		ui.Loading.AddComponent<Load> ();
		typeof (UIManager).GetField ("btnTap", BindingFlags.NonPublic | BindingFlags.Instance).SetValue (ui, Make ("BtnTap").AddComponent<AudioSource> ());
		ui.engineBtn = gm.EngineBtn = Make ("EngineBtn", active: false);
		ui.engineBtn.AddComponent<AudioSource> ();
		ui.engineBtn.AddComponent<TweenScale> ().to = new Vector3 (1.2f, 1.2f, 1.2f);
		ui.GameplayUI = Make ("GameplayUI", active: false);
		ui.liftupbtn = Make ("LiftUpBtn", ui.GameplayUI);
		ui.liftupbtn.AddComponent<RawImage> ();
		ui.liftText = new[] { new Texture { name = "LifterUp" }, new Texture { name = "LifterDown" } };
		Make ("LightsBtn", ui.GameplayUI).AddComponent<RawImage> ();
		ui.lightOn = new Texture { name = "LightOn" };
		ui.lightOff = new Texture { name = "LightOff" };
		ui.PausePanel = Panel ("PausePanel");
		ui.LevelSuccessPanel = Panel ("LevelSuccessPanel");
		ui.LevelFailPanel = Panel ("LevelFailPanel");
		ui.gameoverText = gm.GameOverText = Make ("GameOverText", ui.LevelFailPanel).AddComponent<Text> ();
		ui.topBar = Panel ("TopBar");
		ui.bottomBar = Panel ("BottomBar");
		Make ("UIController").AddComponent<UIController> ().UI_GearHandle = new GameObject ("GearHandle", typeof(RectTransform));
	}
}
