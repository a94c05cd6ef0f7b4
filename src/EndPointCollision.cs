using UnityEngine;

public class EndPointCollision : MonoBehaviour
{
	// The second customer, served after the first in levels 9 and above.
	public NewOrder NO;

	void OnTriggerEnter (Collider col)
	{
		GameManager GM = GameObject.Find ("GameManager").GetComponent<GameManager> ();
		if (col.gameObject != GM.Bus)
			return;

		// The vehicle waits here for the order to be tapped. ServeOrder's serve undoes this.
		CarMain.ServeBool = true;
		GM.StopCar ();
		GameObject.Find ("MAIN").GetComponent<UIControllerEdy> ().isBrake (true);
		GameObject.Find ("UIManager").GetComponent<UIManager> ().DisableGamePlayUI ();
		GM.TapHint.SetActive (true);
		GameObject.FindGameObjectWithTag ("DetectedItem").SetActive (false);
	}

	public void ChangeEndPoint ()
	{
		transform.position = NO.transform.position;
	}
}
