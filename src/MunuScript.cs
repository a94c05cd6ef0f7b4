/*
 * Level select screen. Awake hides the lock on every level up to and including the saved
 * UnlockLevel, and Click stores the chosen level as LevelNumber for GameManager, shows the loading
 * screen and loads scene 3. SelectTruck sets the static CarMain.CarNumber that picks the vehicle.
 */
using UnityEngine;

public class MunuScript : MonoBehaviour
{
	public GameObject[] Lock;
	public GameObject LoadingScreen;
	void Awake () 
	{
        AppController.UnlockedLevels = PlayerPrefs.GetInt("UnlockLevel", 0);
        print("asdf" + AppController.UnlockedLevels);

        // Uses <=, so UnlockLevel 2 clears Lock[0] through Lock[2], and Lock needs more entries
        // than the saved value.
        for (int i = 0; i <=  AppController.UnlockedLevels; i++)
        {
            Lock[i].SetActive(false);
        }
	}



    public void Click(int Sender)
    {
		ConsoliAds.Instance.ShowInterstitial(2);

        PlayerPrefs.SetInt("LevelNumber", Sender);


	   	LoadingScreen.SetActive(true);
        Application.LoadLevel(3);
    }

    public void BackToMain()
    {
        Application.LoadLevel(0);
    }

	public void SelectTruck(int Index)
	{
		CarMain.CarNumber = Index;
	}

}
