/*
 * Sets up a second customer's order, different from the first. Awake reads the choices
 * GenerateOrder GO kept, keeps the Order entries matching them except the one named GO.OrderName,
 * and shows one at random. For CarNumber 0, it also enables the trolley's Back collider, makes
 * every object tagged Order non-kinematic and frees the trolley's rigidbody. The result methods
 * mirror GenerateOrder's, and this whole object turns toward the vehicle.
 */
using UnityEngine;

public class NewOrder : MonoBehaviour
{
	public GameObject[] Order;
	public GameObject[] OrderedObjects;
	public string OrderName;
	GameManager GM;
	public GenerateOrder GO;
	public GameObject SadFace,HappyFace;


	void Awake ()
	{
		GM = GameObject.Find ("GameManager").GetComponent <GameManager> ();
		// This needs GO.OrderedObjects to be filled already. It has one fewer slot than GO, so the
		// customer's current order can be left out, and is cut to the matches.
		OrderedObjects = new GameObject[GO.OrderedObjects.Length -1];
		int c = 0;
		for (int i = 0; i < GO.OrderedObjects.Length; i++) {
			for (int k = 0; k < Order.Length; k++) {
				if (GO.OrderedObjects [i].name == Order [k].name && Order [k].name != GO.OrderName) {
					OrderedObjects [c] = Order [k];
					c++;
				}
			}
		}
		System.Array.Resize (ref OrderedObjects, c);

		// If GO kept A, B and C and OrderName is B, the array has 2 slots, receives A and C, and
		// one of them is shown.
		int RandomOrder = Random.Range (0, OrderedObjects.Length);
		OrderedObjects [RandomOrder].SetActive (true);
		OrderName = OrderedObjects [RandomOrder].name;


		if (CarMain.CarNumber == 0) {
			
			// The trolley is looked up under GM.Bus, so GameManager.Awake must already have set
			// Bus.
			GameObject trolley = GM.Bus.transform.FindChild ("trolley").gameObject;
			trolley.transform.FindChild ("Back").GetComponent <BoxCollider>().enabled = true;

			GameObject[] orders = GameObject.FindGameObjectsWithTag ("Order");
			foreach (GameObject e in orders) {
				e.GetComponent <Rigidbody>().isKinematic = false;
			}
			trolley.GetComponent <Rigidbody>().constraints = RigidbodyConstraints.None;
		}


	}

	void LateUpdate ()
	{
		transform.LookAt (GM.Bus.transform);
	}

	public void OrderFailed ()
	{
		foreach (GameObject g in OrderedObjects)
			g.SetActive (false);

		SadFace.SetActive (true);	
	}

	public void OrderSuccess ()
	{
		foreach (GameObject g in OrderedObjects)
			g.SetActive (false);
		HappyFace.SetActive (true);	

	}

}
