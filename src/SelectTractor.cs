using UnityEngine;

public class SelectTractor : MonoBehaviour {

	public GameObject[] Lock;
	public GameObject Loading; // IOS 11 DLC - need LOADING screen to be active
	// Use this for initialization
	void Start () {
	}
	// Update is called once per frame
	void Update () {
		if (Input.GetMouseButtonDown(0))
		{
			Ray ray=Camera.main.ScreenPointToRay(Input.mousePosition);
			RaycastHit hit;
			if (Physics.Raycast(ray, out hit))
			{
				if (hit.collider.gameObject.name=="Car")
				{
					CarMain.CarNumber=1;
					Loading.SetActive (true); //IOS 11 - need LOADING screen to be active, avoid black screen in build IOS 11
					Application.LoadLevel(2);
				}
				else if (hit.collider.gameObject.name=="Truck" && Lock[2].activeInHierarchy==false)
				{
					CarMain.CarNumber=2;
					Loading.SetActive (true); //IOS 11 - need LOADING screen to be active, avoid black screen in build IOS 11
					Load.LevelToLoad =2;
					Application.LoadLevel(2);
				}
				else if (hit.collider.gameObject.name=="Tractor" && Lock[1].activeInHierarchy==false)
				{
					// The tractor maps to car number 0, the car to 1 and the truck to 2.
					CarMain.CarNumber=0;
					Loading.SetActive (true); //IOS 11 - need LOADING screen to be active, avoid black screen in build IOS 11
					Load.LevelToLoad =2;
					Application.LoadLevel(2);
				}
				// This runs on any hit, so a miss logs the previous number.
				print("carnum "+CarMain.CarNumber);
			}
		}
	}
}
