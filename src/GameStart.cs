/*
 * Plays the level intro. Awake turns on rain only when Random.Range(0, 7), which yields 0 to 6,
 * returns 3. After 3.5 seconds, StartGame hands over to GameManager.StartingPoint and swaps the
 * intro camera for the gameplay camera. Until then, LateUpdate keeps this object facing the
 * selected vehicle and moving toward it at 2 units per second.
 */
using UnityEngine;
using System.Collections;

public class GameStart : MonoBehaviour 
{

    public GameObject RainObj;
    public GameObject GamePlayObj;
    public GameObject AnimObj,SkipBtn;
    public GameObject[] Cars;
    public GameObject cam,GamePlayCam;

	public void StartGame()
	{
        GameObject.Find("GameManager").GetComponent<GameManager>().StartingPoint();
        cam.SetActive(false);
        GamePlayCam.SetActive(true);
        SkipBtn.SetActive(false);
		AnimObj.SetActive(false);
	}
	void Awake () 
	{
        int RainRandom = Random.Range(0, 7);
        if (RainRandom == 3)
        {
            RainObj.SetActive(true);

        }
		StartCoroutine (Gameplay ());
	}

    IEnumerator Gameplay()
    {
		yield return new WaitForSeconds (3.5f);
        StartGame();
    }
    void LateUpdate()
    {
        transform.LookAt(Cars[CarMain.CarNumber].transform);
        transform.Translate(0, 0, 2 * Time.deltaTime);
    }

}
