using UnityEngine;

public class LoadingTimer : MonoBehaviour
{
	// Counts each wake of the menu's loading image. MainMenu reads it on its next visit.
	public static int iterator;

	void Awake ()
	{
		iterator++;
	}
}
