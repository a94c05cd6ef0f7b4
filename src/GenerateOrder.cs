/*
 * Sets up the first customer's order. GetObjects, called from GameManager.Awake, gathers each
 * object tagged Item, keeps the Order entries whose names match one of them, and shows one match
 * at random, storing its name in OrderName. OrderFailed and OrderSuccess hide all matches and show
 * the sad or happy face, and LateUpdate turns the girl child toward the current vehicle.
 */
using UnityEngine;
using System.Collections.Generic;


public class GenerateOrder : MonoBehaviour
{

	public GameObject[] Order;
	public GameObject[] OrderedObjects;
	public string OrderName;
	GameManager GM;
	public List<GameObject> ServingObjects;
	public GameObject SadFace, HappyFace;

	public void GetObjects ()
	{
		GameObject[] items = GameObject.FindGameObjectsWithTag ("Item");
		print ("items count "+items.Length);
		foreach (GameObject item in items) {
			ServingObjects.Add (item);
		}

		// The array is sized by the number of items in the scene, then cut to the matches, which are
		// stored in Order's sequence.
		OrderedObjects = new GameObject[items.Length];
		int c = 0;
		for (int i = 0; i < Order.Length; i++) {
			for (int k = 0; k < items.Length; k++) {
				// An Order entry that matches several items with the same name is stored once for
				// each match.
				if (Order [i].name == items [k].name) {
					OrderedObjects [c] = Order [i];
					c++;
					print ("go went gone !!");
				}
			}
		}
		System.Array.Resize (ref OrderedObjects, c);

		// The integer Random.Range excludes its upper bound, so with 3 matches RandomOrder is 0, 1
		// or 2; at least one match is needed.
		int RandomOrder = Random.Range (0, OrderedObjects.Length);
		OrderedObjects [RandomOrder].SetActive (true);
		OrderName = OrderedObjects [RandomOrder].name;


	}

	void Awake ()
	{
		GM = GameObject.Find ("GameManager").GetComponent <GameManager> ();
	}

	void LateUpdate ()
	{
		transform.FindChild ("girl").LookAt (GM.Bus.transform);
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
