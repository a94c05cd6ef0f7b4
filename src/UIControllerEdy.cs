/*
 * Turns on-screen driving buttons into inputs for the CarMain on the same object, and sets the bus
 * brake lights to match.
 */
using UnityEngine;

public class UIControllerEdy : MonoBehaviour {
	GameManager GM;
	CarMain CarControl;
	CarVisuals CarVis;
	int cameraCount;
	public GameObject DriveCam;
	public GameObject MainCamera;
	// Use this for initialization
	void Awake(){
		GM = GameObject.Find("GameManager").GetComponent<GameManager>();
		CarControl = GetComponent<CarMain> ();
	}

	/// <summary>
	/// CarVisuals is fetched in Start because it needs GM, which is found in Awake.
	/// </summary>
	void Start () {
		CarVis = GM.Bus.GetComponent<CarVisuals> ();
	}
	
	// Update is called once per frame
	void Update () {
	}

	public void Drive(){
		CarControl.Forward = 1f;

		CarVis.brakeLights [0].color = Color.red;
		CarVis.brakeLights [1].color = Color.red;

		CarVis.brakeLights [0].intensity = 0f;
		CarVis.brakeLights [1].intensity = 0f;
	}

	public void ReverseBrake(){
		CarControl.Reverse = -1f;

		// Reverse lights the brake lights at intensity 8. Drive and Idle set them back to 0.
		CarVis.brakeLights [0].intensity = 8f;
		CarVis.brakeLights [1].intensity = 8f;
	}

	public void Idle(){
		CarControl.Forward = 0f;
		CarControl.Reverse = 0f;

		CarVis.brakeLights [0].intensity = 0f;
		CarVis.brakeLights [1].intensity = 0f;
	}

	public void ChangeCam(){		
		CarControl.MainCamera.Next ();	
	}

	public void RightSteer(){		
		Debug.Log ("Right s");
		CarControl.tempSteer = 1f;
	}

	public void LeftSteer(){
		CarControl.tempSteer = -1f;
	}

	public void IdleSteer(){
		CarControl.tempSteer = 0f;
	}

	public void isBrake(bool brake){
		
		// CarMain takes the brake as an int: 1 for true, 0 for false.
		CarControl.isBrake = brake ? 1 : 0;
	}

	public void changeCamera(){
		// cameraCount starts at 0, so the first call picks the drive view with a far clip of 1.
		// Later calls alternate between a far clip of 1 and 200.
		if (cameraCount == 1) {
			print ("Back CAM");
			cameraCount = 3;
			MainCamera.GetComponent<Camera> ().far = 200;
		} else {
			print ("Drive CAM");
			MainCamera.GetComponent<Camera> ().far = 1;
			cameraCount = 1;
		}
	}

}
