/*
 * Stores on-screen button input as public fields: steering, gas, gear and brake. Choosing a gear
 * also moves the gear handle graphic to match.
 */
using UnityEngine;

public class UIController : MonoBehaviour {

    public GameManager GM;
    /// <summary>
    /// Gear_Drive, Gear_N and Gear_Reverse set this to 1, 0 and -1.
    /// </summary>
    public float isAccelerate;           //1 means gear Up 0 means no action 
    public bool isBraking;
    public int CamPos;
    public GameObject UI_LevelObjective;
    public GameObject UI_MilkSlider;
	public GameObject UI_GearHandle;
	public float SteerValue;
    public GameObject HUDImage;
    /// <summary>
    /// Set to 1 while gas is held and -1 after the reverse button. Releasing gas or setting the
    /// brake sets it back to 0.
    /// </summary>
    public float gearNo;
    public bool isReverse;
    // Use this for initialization
    void Start () {
        GM = GameObject.Find("GameManager").GetComponent<GameManager>();
        isAccelerate = 0f;
        isBraking = true;
	}
	
	// Update is called once per frame
	void Update () {
	}

	public void SteerRight(){
        print("STEER RIGHT");
        // Steering uses a fixed size of 0.67 in either direction, and 0 when released.
        SteerValue = 0.67f;
	}
	public void SteerLeft(){
        SteerValue = -0.67f;
	}
	public void SteerIdle(){
        print("STEER IDLE");
        SteerValue = 0f;
	}

    public void HitGasDown(){
		gearNo = 1;
		isBraking = false;
	}
	public void HitGasUp(){
        isReverse = false;
		gearNo = 0;
	}

	public void Gear_Drive(){
		isAccelerate = 1f;
		UI_GearHandle.GetComponent<RectTransform> ().localPosition = new Vector3 (24.8f, 48.7f, 0);
	}
	public void Gear_N(){
		isAccelerate = 0f;
		UI_GearHandle.GetComponent<RectTransform> ().localPosition = new Vector3 (24.8f, -7.5f, 0);	
	}
	public void Gear_Reverse(){
		isAccelerate = -1f;
		UI_GearHandle.GetComponent<RectTransform> ().localPosition = new Vector3 (24.8f, -64.3f, 0);
	}
	public void ReverseBtnPressed(){
		isReverse = true;
		isBraking = false;
		gearNo = -1;
	}

    public void ReverseCam(){        
        // Switches the camera target between the Bus and the Bus's child at index 7.
        GM.currentCamTarget = GM.currentCamTarget == GM.Bus ? GM.Bus.transform.GetChild(7).gameObject : GM.Bus;
    }

	public void isBrake(bool brake){
		
		isBraking = brake;		
		// Setting or releasing the brake also drops gearNo to 0.
		gearNo = 0;
	}

	public void ChangeCamera(){
	}
}
