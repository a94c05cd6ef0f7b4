/*
 * Drives a vehicle selection screen. Next and Back slide the main camera sideways between three
 * positions, and a successful purchase hides two locks and the unlock button. The purchase is
 * stored under the CarsPurchased PlayerPrefs key and read again in Awake, so unlocked vehicles
 * stay open on later visits.
 */
using UnityEngine;
using TorlaRa;
using UnityEngine.UI;

public class TractorSelection : MonoBehaviour,TorlaRa.IinAppPurchaseEvents {
	public GameObject[] Locks;
	GameObject cameralocal;
	public GameObject UnlockButton;
	int CameraCount;
	/// <summary>
	/// False while a camera tween is running, which blocks further Next and Back clicks until
	/// RemoveTween fires.
	/// </summary>
	bool PlayAnim;
	bool canMove;

	// Use this for initialization
	void Awake () {
		PlayAnim = true;
		CameraCount = 0;
		if (PlayerPrefs.GetInt ("CarsPurchased") == 1) {
			Locks [2].SetActive (false);
			Locks [1].SetActive (false);
			UnlockButton.SetActive (false);
		}
		cameralocal = GameObject.Find ("Main Camera");
		foreach(BoxCollider box in gameObject.GetComponents<BoxCollider>() )
		{
		}
	}

	public void Click(string st){
		canMove = true;		
		// CameraCount stays within 0 to 2. Each step moves the camera 9.2 units on X over 0.5 s,
		// so position 2 sits 18.4 units to the right of position 0.
		if (st == "Next" && CameraCount < 2 && PlayAnim) {
			PlayAnim = false;
			CameraCount++;
			cameralocal.AddComponent<TweenPosition> ();
			cameralocal.GetComponent<TweenPosition> ().from = cameralocal.transform.position;
			cameralocal.GetComponent<TweenPosition> ().to = new Vector3 (cameralocal.transform.position.x + 9.2f, cameralocal.transform.position.y, cameralocal.transform.position.z);
			cameralocal.GetComponent<TweenPosition> ().duration = 0.5f;
			cameralocal.GetComponent<TweenPosition> ().onFinished.Add (new EventDelegate (this, "RemoveTween"));
		} else if (st == "Back" && CameraCount > 0 && PlayAnim) {
			PlayAnim =false;
			CameraCount--;
			cameralocal.AddComponent<TweenPosition> ();
			cameralocal.GetComponent<TweenPosition> ().from = cameralocal.transform.position;
			cameralocal.GetComponent<TweenPosition> ().to = new Vector3 (cameralocal.transform.position.x - 9.2f, cameralocal.transform.position.y, cameralocal.transform.position.z);
			cameralocal.GetComponent<TweenPosition> ().duration = 0.5f;
			cameralocal.GetComponent<TweenPosition> ().onFinished.Add (new EventDelegate (this, "RemoveTween"));
		}
	}

	/// <summary>
	/// Runs from the tween's onFinished. Destroying the component means the next click adds a fresh
	/// TweenPosition, so GetComponent never finds an old one.
	/// </summary>
	void RemoveTween(){
		PlayAnim = true;
		Destroy (cameralocal.GetComponent<TweenPosition> ());
	}

	void Update(){

	}

	public void PurchaseSuccessful(string id){
		PlayerPrefs.SetInt ("CarsPurchased", 1);
		Locks [2].SetActive (false);
		Locks [1].SetActive (false);
		UnlockButton.SetActive (false);
	}

	public void clickToUnlock(){
		// Hands this object in as the IinAppPurchaseEvents listener for the unlock-all item.
		AndroidInAppPurchases.PurchaseItem ("com.example.extreme.hilldrive.farmtruck.unlockall",this);
	}


}
