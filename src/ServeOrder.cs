/*
 * Moves an order object toward its delivery point after the player taps it, and finishes the serve
 * when it reaches a destination trigger. Every instance raycasts on each click, but only the
 * instance whose name matches the current order walks forward. CarMain.ServeBool gates tapping.
 * CarMain.serveCounts picks the order: GO's order first, then, from level 9 on, the second order
 * held in EndPointCollision.NO. On arrival the object hides itself, then either sets up the second
 * order or reports level success through GameManager.
 */
using UnityEngine;

public class ServeOrder : MonoBehaviour {

	GenerateOrder GO;
	EndPointCollision EndPoint;
	GameManager GM;
	bool move;
	bool move1;
	public Transform target;
	public Transform target1;	
	/// <summary>
	/// target2 is the Destination-tagged transform. target3 is the second order's transform and is
	/// set only when the saved level number is 9 or more.
	/// </summary>
	Transform target2;
	Transform target3;
	UIManager UI_Manager;
	UIControllerEdy UI_Controller;
	[SerializeField]GameObject ColliderObjects;
	/// <summary>
	/// Makes OrderSuccess and Clap run at most once per instance, even if several destination
	/// triggers are entered.
	/// </summary>
	bool AnimPlay;

	// Use this for initialization
	void Start () {
		AnimPlay = true;
		target = target1;
		EndPoint = GameObject.FindGameObjectWithTag("EndPoint").GetComponent<EndPointCollision>();
		target2 = GameObject.FindGameObjectWithTag("Destination").transform;
		if (PlayerPrefs.GetInt("LevelNumber") >= 9) {
			target3 = EndPoint.NO.transform;
		}
		GM = GameObject.Find ("GameManager").GetComponent<GameManager> ();
		ColliderObjects = GameObject.FindGameObjectWithTag ("DetectedItem");
		move = false;
		UI_Manager = GameObject.Find("UIManager").GetComponent <UIManager>();
		UI_Controller = GameObject.Find("MAIN").GetComponent <UIControllerEdy>();
		GO = GM.GO;
		print ("GO" + GO);
	}
	
	// Update is called once per frame
	void Update () {
		if (Input.GetMouseButtonDown (0)) {	
			Ray ray = Camera.main.ScreenPointToRay (Input.mousePosition);
			RaycastHit hit;

			if (Physics.Raycast (ray, out hit)) {
				if (CarMain.ServeBool) {
					print ("GO Name " + GO.OrderName);
					print ("collider name " + hit.collider.gameObject.name);
					// The move flag is set on this instance whichever object was hit. The name
					// check in Update then lets only the instance named after the order advance.
					if (hit.collider.gameObject.name == GO.OrderName && CarMain.serveCounts == 0) {
						hit.collider.transform.FindChild ("Indication").gameObject.SetActive (false);
						move = true;
						hit.collider.transform.LookAt (target);
					} else if (CarMain.serveCounts == 1) {
						print ("count 1");
						if (EndPoint.NO) {
							print ("Endpoint.NO ");
							if (hit.collider.gameObject.name == EndPoint.NO.OrderName) {
								print ("Got");
								hit.collider.transform.FindChild ("Indication").gameObject.SetActive (false);
								move1 = true;
								hit.collider.transform.LookAt (target);
							}
						}
					}
				}
			}
		}
		if (CarMain.serveCounts == 0 && move && gameObject.name == GO.OrderName) {
			// Walks forward along local Z at 4 units per second, for example 0.08 units on a 20 ms
			// frame.
			transform.Translate (0, 0, 4 * Time.deltaTime);
		} else if (CarMain.serveCounts == 1 && move1 && gameObject.name == EndPoint.NO.OrderName) {
			transform.Translate (0, 0, 4 * Time.deltaTime);
		}
	}

	void OnTriggerEnter(Collider col){
		// A targetChange trigger turns the object toward its next waypoint: the destination on the
		// first serve, the second order's transform otherwise.
		if (col.name == "targetChange") {
			if (CarMain.serveCounts==0){
				target = target2;
			}else{
				target = target3;	
			}
			transform.LookAt (target);
		}

		if (col.tag == "Destination" || col.tag == "NewOrder" ) {
			if (CarMain.ServeBool) {				
				if (GO.ServingObjects.Contains(gameObject))
				{
					GO.ServingObjects.Remove(gameObject);
				}
				CarMain.ServeBool = false;
				GM.TapHint.SetActive (false);
				SmoothFollow SM = Camera.main.GetComponent<SmoothFollow>();
				SM.distance = 5f;
				SM.height = 3f;
				gameObject.SetActive(false);
				// From level 9 on, the first serve does not end the level. It moves the end point,
				// raises serveCounts to 1, restarts the car and gives driving control back to the
				// player.
				if (PlayerPrefs.GetInt("LevelNumber") >= 9 && CarMain.serveCounts == 0) {				
					if (AnimPlay) {
						AnimPlay = false;
						GO.OrderSuccess ();
						GM.Clap (GO.gameObject);
					}
					EndPoint.ChangeEndPoint ();
					target = target1;
					CarMain.serveCounts++;
					GM.StartCar();
					UI_Manager.EnableGamePlayUI ();
					UI_Controller.isBrake (false);
					ColliderObjects.SetActive (true);
				} else {
					if (PlayerPrefs.GetInt("LevelNumber") < 9 && AnimPlay) {
						AnimPlay = false;
						GO.OrderSuccess ();
						GM.Clap (GO.gameObject);
					}else if (PlayerPrefs.GetInt("LevelNumber") >=9 && AnimPlay){
						AnimPlay = false;
						EndPoint.NO.OrderSuccess ();
						GM.Clap (EndPoint.NO.gameObject);
					}
					GM.LevelSuccess();
				}
			}
		}
	}
}
