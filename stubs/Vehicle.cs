// Stand-in for the vehicle physics asset (CarMain, CarVisuals) and the follow camera (SmoothFollow),
// not the assets themselves: no wheels or forces, the car glides along its facing at a fixed speed.
using UnityEngine;

public class CarMain : MonoBehaviour
{
	public static int CarNumber, serveCounts;
	public static bool ServeBool;
	public float Forward, Reverse, tempSteer;
	public int isBrake;
	public GameObject[] Cars;
	public SmoothFollow MainCamera;
	GameObject car;
	const float TopSpeed = 10f, TurnRate = 45f;

	void Start ()
	{
		if (!car)
			SelectCar (Cars [CarNumber]);
	}

	public void SelectCar (GameObject target)
	{
		car = target;
		MainCamera.target = target.transform;
	}

	void FixedUpdate ()
	{
		if (!car || isBrake == 1 || car.GetComponent<Rigidbody> ().constraints == RigidbodyConstraints.FreezeAll)
			return;
		float drive = Forward + Reverse;
		car.transform.rotation = car.transform.rotation * Quaternion.Euler (0, TurnRate * tempSteer * drive * Time.deltaTime, 0);
		car.transform.position += car.transform.forward * (TopSpeed * drive * Time.deltaTime);
	}
}

public class CarVisuals : MonoBehaviour
{
	public Light[] brakeLights;
}

// Follows the target from behind; Next() swaps to the view from the front.
public class SmoothFollow : MonoBehaviour
{
	public Transform target;
	public float distance = 10f, height = 5f;
	bool front;

	public void Next () { front = !front; }

	void LateUpdate ()
	{
		if (!target)
			return;
		transform.position = target.position + target.forward * (front ? distance : -distance) + new Vector3 (0, height, 0);
		transform.LookAt (target);
	}
}
