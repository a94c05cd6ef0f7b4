/*
 * Runs one driving level. Awake turns on the saved level and the chosen vehicle, makes that
 * vehicle the shared Bus handle, picks the matching serving set and has the tagged destination's
 * GenerateOrder choose an order. StartingPoint then places the vehicle, frozen, at the level's
 * START child and starts the countdown. EngineStarted plays the engine and, a second later, aims
 * the camera at the vehicle and turns on the gameplay UI. Damage from ShowTrafficText leads to
 * LevelFailed, and StopDone with CheckLevelEnd leads to LevelSuccess; both freeze the vehicle and
 * show their result screen.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using UnityEngine.UI;

public class GameManager : MonoBehaviour
{
	#region declarations
	/// <summary>
	/// Set true in Awake and cleared by whichever of LevelSuccess or LevelFailed runs first, so
	/// only the first result call in a level requests an interstitial and runs ShowAds.
	/// </summary>
	private bool ShowAd;
	public GameObject EngineBtn;
	public Text GameOverText;
	public GameObject TapHint;
	/// <summary>
	/// Awake replaces Servings with ServeCar, ServeTruck or ServeTractor for CarMain.CarNumber 0, 1
	/// or 2; for any other number it keeps its inspector value.
	/// </summary>
	public GameObject[] ServeCar, ServeTruck, ServeTractor, Servings, Cars;
	/// <summary>
	/// Stops still to serve. StopDone lowers it and enables EndPoint once it reaches zero or less,
	/// and CheckLevelEnd calls LevelSuccess on the same condition.
	/// </summary>
	public int StopsCount;
	public GameObject[] ForkLifters, Enviornments;
	public GameObject Truck;

	/// <summary>
	/// Set in code: Awake and ChangeTargetCar point it at the active entry of Cars, and most
	/// methods here act on it.
	/// </summary>
	[HideInInspector]
	public GameObject Bus;
	public GameObject[] Levels;
	public GameObject StartPoint, EndPoint;

	public int CurrentLevelNum, CurrentForkLifterNum;
	private GameObject CurrentLevelObject;
	public bool isLifterFull, PickupLevel;
	private List<GameObject> objectsList;
	private bool pointToCar, noFind;
	public Text CarCountText;
	public GameObject briefingPanel;
	public Texture[] BriefingPopups;
	public GameObject CameraMain;

	private bool MoveToEnd;
	public GameObject TrafficText;
	private UIControllerEdy UI_Controller;
	public GameObject SideCam, parkingImage, CamPos, currentCamTarget;
	public Animation BusDoor;
	public AudioSource EngineSound;
	public string gameoverTextGM;
	public GameState gameState = GameState.None;
	public Light Directional;
	public GameObject busLights;
	public Slider damageSlider;
	public GameObject mapCity1, mapCity2;
	public GameObject Map;
	public AudioSource dooropen, doorclose;
	private GameObject BGSound;
	public Material skybox1, skybox2;
	public GameObject Snow;
	public GameObject ItsManager,ItsSpawner;
	public GameObject AnimatedCam;
	public GameObject[] LvlAnimationObjects;
	public GameObject timeBar;
	public AudioSource SirenSound;
	/// <summary>
	/// Position of the current vehicle for ChangeTargetCar. Each call moves to carIndex + 1, so
	/// Cars and endpointsList both need an entry at that index.
	/// </summary>
	public int carIndex;
	public List<GameObject> endpointsList;

	public GameObject Ocean;

	public enum GameState
	{
		None,
		InGame,
		LevelSuccess,
		LevelFail}

	;

	public AudioSource ObjectiveSound;
	public AudioClip[] objSounds;

	#endregion

	private CarMain Car_Control;

	#region Orders

	public GenerateOrder GO;

	#endregion

	/// <summary>
	/// On a success at the highest unlocked level, raises UnlockLevel by one unless it is already
	/// 19. For example, LevelNumber 4 with UnlockLevel 4 stores 5, while replaying level 2 stores
	/// nothing. The short wait only delays the log line.
	/// </summary>
	IEnumerator ShowAds(string id)
	{
		if (id == "LevelSuccess" && PlayerPrefs.GetInt("LevelNumber") == PlayerPrefs.GetInt("UnlockLevel") && PlayerPrefs.GetInt("UnlockLevel") != 19) {
			print ("Coming");
			PlayerPrefs.SetInt ("UnlockLevel", PlayerPrefs.GetInt ("UnlockLevel") + 1);
		}
		yield return new WaitForSeconds(0.001f);
		print("ad id " + id);
	}

	/// <summary>
	/// LevelNumber defaults to 0 and indexes Levels, and CarMain.CarNumber indexes Cars, so both
	/// must be in range. serveCounts is static and outlives the scene, so it is reset here.
	/// </summary>
	public void Awake()
	{
		ShowAd = true;
		CarMain.serveCounts = 0;



		Levels[PlayerPrefs.GetInt("LevelNumber", 0)].SetActive(true);

		Cars[CarMain.CarNumber].SetActive(true);
		Bus = Cars[CarMain.CarNumber];

		if (CarMain.CarNumber == 0) {
			Servings = ServeCar;
		} else if (CarMain.CarNumber == 1) {
			Servings = ServeTruck;
		} else if (CarMain.CarNumber == 2) {
			Servings = ServeTractor;
		}

		// GetObjects fills GO.OrderedObjects and GO.OrderName, which NewOrder.Awake reads to pick
		// a different order.
		GO = GameObject.FindGameObjectWithTag("Destination").GetComponent<GenerateOrder>();

		GO.GetObjects();

		// If the music object exists, it fades from volume 1 to 0.1 over 1.5 seconds.
		// RemoveTweenVol removes the tween after the same 1.5 seconds, and the object is moved to
		// the camera.
		BGSound = GameObject.Find("BGsound");
		if (BGSound)
		{
			BGSound.AddComponent<TweenVolume>();
			BGSound.GetComponent<TweenVolume>().from = 1;
			BGSound.GetComponent<TweenVolume>().to = 0.1f;
			BGSound.GetComponent<TweenVolume>().duration = 1.5f;
			BGSound.GetComponent<TweenVolume>().PlayForward();
			StartCoroutine("RemoveTweenVol");
			BGSound.transform.position = CameraMain.transform.position;
		}
		UI_Controller = GameObject.Find("MAIN").GetComponent<UIControllerEdy>();
		Car_Control = GameObject.Find ("MAIN").GetComponent <CarMain>();
		QualitySettings.pixelLightCount = 0;
	}


	/// <summary>
	/// Called from GameStart.StartGame. Places the selected vehicle on the level's START child and
	/// freezes its rigidbody until StartCar runs, then shows the engine button and starts the timer
	/// through StartGamePressed.
	/// </summary>
	public void StartingPoint()
	{
		Transform StartObj = Levels[PlayerPrefs.GetInt("LevelNumber", 0)].transform.FindChild("START");

		Cars[CarMain.CarNumber].transform.position = StartObj.position;
		Cars[CarMain.CarNumber].transform.rotation = StartObj.rotation;

		StopCar ();

		EngineBtn.SetActive (true);
		StartGamePressed ();
	}

	/// <summary>
	/// FreezeAll locks both position and rotation; StartCar clears every constraint.
	/// </summary>
	public void StopCar()
	{
		Bus.GetComponent<Rigidbody>().constraints = RigidbodyConstraints.FreezeAll;
	}

	public void StartCar()
	{
		Bus.GetComponent<Rigidbody>().constraints = RigidbodyConstraints.None;
	}

	private void PlayObjSound ()
	{
		ObjectiveSound.Play ();	
	}

	private IEnumerator DisableOcean ()
	{
		yield return new WaitForSeconds (1);
		Ocean.SetActive (false);
	}

	IEnumerator RemoveTweenVol()
	{
		
		yield return new WaitForSeconds(1.5f);
		Destroy(BGSound.GetComponent<TweenVolume>());

	}

	/// <summary>
	/// Linear scan that stores in index the position in objectsList of the object nearest Bus.
	/// currentMin starts at 1000, so if nothing is closer than 1000 units, index keeps its previous
	/// value.
	/// </summary>
	void GetClosestStop()
	{
		currentMin = 1000;
		float dis;
		for(int i = 0; i < objectsList.Count; i++)
		{
			dis = Vector3.Distance(Bus.transform.position, objectsList[i].transform.position);

			if(dis < currentMin)
			{
				currentMin = dis;
				index = i;
			}
		}
	}
	int index;
	float currentMin = 1000;  
	/// <summary>
	/// LvlAnimationObjects is indexed by CurrentLevelNum - 1, so CurrentLevelNum counts from 1; for
	/// example, level 3 hides entry 2.
	/// </summary>
	public void StartAnimationDone()
	{

		LvlAnimationObjects [CurrentLevelNum - 1].SetActive (false);
		briefingPanel.SetActive(true);
	}

	public IEnumerator StartGame()
	{
		yield return new WaitForSeconds(3.0f);
		briefingPanel.GetComponent<TweenPosition>().PlayForward();
		gameState = GameState.InGame;
	}

	public void StartGamePressed()
	{		
		gameState = GameState.InGame;
		GetComponent<TimerScript>().canCountDown = true;

	}

	public void EngineStarted()
	{
		EngineSound.Play();
		StartCoroutine("StartActions");
	}

	/// <summary>
	/// Runs one second after EngineStarted. It enables each child of Bus named engineidle, moves
	/// the CamPos child back to the vehicle's origin and enables the gameplay UI.
	/// </summary>
	IEnumerator StartActions()
	{
		yield return new WaitForSeconds(1.0f);

		gameState = GameState.InGame;
		currentCamTarget = Bus;
		foreach (Transform child in Bus.transform)
		{
			if (child.name == "engineidle")
			{
				child.gameObject.SetActive(true);
			}
		}

		Bus.transform.FindChild ("CamPos").localPosition = Vector3.zero;
		Bus.transform.FindChild ("CamPos").localRotation = Quaternion.identity;

		GameObject.Find("UIManager").GetComponent<UIManager>().EnableGamePlayUI();

	}

	public void lightActions()
	{
		// Switches between 0.5 and 0; any starting intensity other than 0.5 becomes 0.5.
		Directional.intensity = (Directional.intensity == 0.5f) ? 0 : 0.5f;
		busLights.SetActive(!busLights.activeSelf);
	}



	void Start()
	{
	}

	public void CheckLevelEnd()
	{
		print ("==========CHECK LEVEL END==============");
		if (StopsCount <= 0) {
			UI_Controller.isBrake (true);
			Map.SetActive (false);
			LevelSuccess ();
		}
	}

	/// <summary>
	/// Only lowers the count and opens EndPoint at zero or less; CheckLevelEnd makes the success
	/// call.
	/// </summary>
	public void StopDone()
	{
		StopsCount -= 1;

		if (StopsCount > 0) {
			
		} else {
			EndPoint.SetActive(true);
		}

	}

	#region reverse sound

	/// <summary>
	/// Mutes the reversebeep children instead of disabling them so PlayReverseSound can restore the
	/// volume; LevelSuccess and LevelFailed deactivate them instead.
	/// </summary>
	public void StopReverseSound() {
		foreach (Transform child in Bus.transform) {
			if (child.name == "reversebeep") {
				child.gameObject.GetComponent<AudioSource>().volume = 0;
			}
		}
	}

	public void PlayReverseSound() {
		foreach (Transform child in Bus.transform) {
			if (child.name == "reversebeep") {
				child.gameObject.GetComponent<AudioSource>().volume = 1;
			}
		}
	}

	#endregion

	public void LevelSuccess()
	{
		if (ShowAd) {
			ConsoliAds.Instance.ShowInterstitial(4);
			StartCoroutine(ShowAds("LevelSuccess"));
			ShowAd = false;
		}

		gameState = GameState.LevelSuccess;
		foreach (Transform child in Bus.transform) {
			if (child.name == "reversebeep") {
				child.gameObject.SetActive (false);
			}
		}
		StopCar ();
		SirenSound.Stop ();

		UI_Controller.Idle ();
		UI_Controller.isBrake (true);
		GameObject.Find("UIManager").GetComponent<UIManager>().ShowLevelSuccess();

	}

	public void LevelFailed()
	{
		if (ShowAd) {
			ConsoliAds.Instance.ShowInterstitial(5);
			StartCoroutine(ShowAds("LevelFail"));
			ShowAd = false;
		}

		gameState = GameState.LevelFail;
		Map.SetActive(false);
		foreach (Transform child in Bus.transform)
		{ 
			if (child.name == "reversebeep")
			{
				child.gameObject.SetActive(false);
			}
		}

		StopCar ();
		SirenSound.Stop ();

		UI_Controller.Idle ();
		UI_Controller.isBrake (true);
		GameObject.Find("UIManager").GetComponent<UIManager>().ShowLevelFail();

	}

	/// <summary>
	/// Subtracts damage from the slider and shows the warning for two seconds. For example, a value
	/// of 1 hit for 0.4 twice drops to 0.2; a third hit brings it to 0 or below, which sets the
	/// game-over text and calls LevelFailed.
	/// </summary>
	public void ShowTrafficText(float damage)
	{
		damageSlider.value = damageSlider.value - damage;

		TrafficText.SetActive(true);
		StartCoroutine("HideTrafficText");
		print("DAMAGE HIT");
		if (damageSlider.value <= 0)
		{
			gameoverTextGM = "Bus Crashed";
			LevelFailed();
		}

	}

	IEnumerator HideTrafficText()
	{

		yield return new WaitForSeconds(2.0f);
		TrafficText.SetActive(false);

	}


	void Update()
	{
	}

	public void ChangeCamTarget()
	{
		// Toggles between Bus and CamPos; any other target becomes CamPos.
		currentCamTarget = currentCamTarget == CamPos ? Bus : CamPos;
	}

	#region clap

	public void Clap(GameObject customer)
	{
		StartCoroutine(ClappAnim(customer));
	}

	/// <summary>
	/// Expects the customer to have a child named girl with an AudioSource and an Animator. The
	/// sound plays only if it is not already playing and sound is on. Clap stays true for four
	/// seconds, then the sound is stopped and Clap is cleared.
	/// </summary>
	private IEnumerator ClappAnim(GameObject customer)
	{
		GameObject girl = customer.transform.FindChild("girl").gameObject;
		if(!girl.GetComponent<AudioSource>().isPlaying && AppController.IsSound)
		{
			girl.GetComponent<AudioSource>().Play();
		}
		girl.GetComponent<Animator>().SetBool("Clap", true);
		yield return new WaitForSeconds(4);
		if(girl.GetComponent<AudioSource>().isPlaying)
		{
			girl.GetComponent<AudioSource>().Stop();
		}
		customer.transform.FindChild("girl").GetComponent<Animator>().SetBool("Clap", false);

	}

	#endregion

	/// <summary>
	/// Hides the current vehicle and makes the next entry of Cars and endpointsList current; for
	/// example, carIndex 0 moves to Cars[1] and endpointsList[1]. CarMain.SelectCar gets its own
	/// Cars entry at the new index. The new vehicle's CamPos is reset and its SideCam becomes
	/// AnimatedCam before the vehicle is shown with its engineidle child on.
	/// </summary>
	public void ChangeTargetCar ()
	{
		Bus.SetActive (false);
		Bus = Cars [carIndex + 1];
		EndPoint = endpointsList [carIndex + 1];
		carIndex += 1;
		EndPoint.SetActive (true);

		Car_Control.SelectCar (Car_Control.Cars [carIndex]);

		Bus.transform.FindChild ("CamPos").localPosition = Vector3.zero;
		Bus.transform.FindChild ("CamPos").localRotation = Quaternion.identity;
		AnimatedCam = Bus.transform.FindChild ("SideCam").gameObject;

		Bus.SetActive (true);
		Bus.transform.FindChild ("engineidle").gameObject.SetActive (true);

	}

}
