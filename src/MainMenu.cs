/*
 * Drives the main menu. Start shows the music object whenever LoadingTimer.iterator is not 0 and
 * begins polling for an interstitial, at once when iterator is 1 and after seven seconds
 * otherwise. Buttons toggle the AppController sound and music flags with matching sprites, slide
 * the settings and feedback popups against the play panel, pause or resume time, and open store
 * pages.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;
public class MainMenu : MonoBehaviour
{
	public GameObject PlayObj;
	public static bool Feedback = false;
	public Sprite On, Off;
	public GameObject SettingPop,SoundObj,FeedbackPop,LoadingImg;

	void Start()
	{

		if (LoadingTimer.iterator != 0) {
			SoundObj.SetActive (true);
		}
		// Feedback is static and starts false, so the first visit only sets it and the second
		// visit shows the popup and clears it; the popup appears on every second visit.
		if (Feedback) {
			FeedbackPop.GetComponent <TweenPosition> ().PlayForward ();
			PlayObj.GetComponent<TweenPosition>().PlayReverse();

			Feedback = false;
		} else {
			Feedback = true;
		}

		if (LoadingTimer.iterator == 1) {
			InvokeRepeating ("callChartAds", 0.1f, 0.4f);
		} else {

			StartCoroutine (waitForFirstAd ());

		}
	}

	IEnumerator waitForFirstAd()
	{
		yield return new WaitForSeconds (7);
		InvokeRepeating ("callChartAds", 0.1f, 0.4f);
	}

	/// <summary>
	/// Polled every 0.4 seconds. If an interstitial is cached for the default location, it is shown
	/// and polling stops; otherwise one is requested, so polling continues until an ad appears.
	/// </summary>
	void callChartAds()
	{

		if (ChartboostSDK.Chartboost.hasInterstitial (ChartboostSDK.CBLocation.Default)) {
			//chartboost reached
			ChartboostSDK.Chartboost.showInterstitial (ChartboostSDK.CBLocation.Default);
			CancelInvoke("callChartAds");
		} else {
			//chartboost not reached

			ChartboostSDK.Chartboost.cacheInterstitial (ChartboostSDK.CBLocation.Default);
		}

	}

	public void Play()
	{
		LoadingImg.SetActive (true);
		ConsoliAds.Instance.ShowInterstitial(1);
		StartCoroutine (wait ());
	}

	IEnumerator wait()
	{
		yield return new WaitForSeconds(4.0f);
		Application.LoadLevel(1);
	}

	public void RateUs()
	{
		Application.OpenURL ("https://play.google.com/store/apps/details?id=com.example.truckgame");
	}

	public void MoreGame()
	{
		Application.OpenURL ("https://play.google.com/store/apps/developer?id=Example+Studio");

	}

	public void SoundBtn(GameObject obj)
	{
		if (AppController.IsSound)
		{
			obj.GetComponent<Image>().sprite = Off;
				AppController.IsSound = false;
		}
		else
		{	
			obj.GetComponent<Image>().sprite = On;
			AppController.IsSound = true;
		}
	}

	public void MusicBtn(GameObject obj)
	{
		if (AppController.IsMusic)
		{
			obj.GetComponent<Image>().sprite = Off;
			if (SoundObj.GetComponent<AudioSource>().isPlaying) {
				SoundObj.GetComponent<AudioSource> ().Stop ();
			}
			AppController.IsMusic = false;
		}
		else
		{	
			obj.GetComponent<Image>().sprite = On;
			if (!SoundObj.GetComponent<AudioSource>().isPlaying)	{
				SoundObj.GetComponent<AudioSource> ().Play ();
			}
			AppController.IsMusic = true;
		}
	}

	public void CrossBtn()
	{
		SettingPop.GetComponent <TweenPosition> ().PlayReverse ();
		PlayObj.GetComponent<TweenPosition> ().PlayForward ();
	}

	public void LaterBtn()
	{
		FeedbackPop.GetComponent <TweenPosition> ().PlayReverse ();
		PlayObj.GetComponent<TweenPosition> ().PlayForward ();
	}

	public void SettingsBtn()
	{
		SettingPop.GetComponent <TweenPosition> ().PlayForward ();
		PlayObj.GetComponent <TweenPosition> ().PlayReverse ();
	}

	/// <summary>
	/// Only 0 and 1 swap; any other time scale is left unchanged.
	/// </summary>
	public void ChangeTimeScale ()
	{
		if(Time.timeScale == 0)
		{
			Time.timeScale = 1;
		}
		else if(Time.timeScale == 1)
		{
			Time.timeScale = 0;
		}
	}
}
