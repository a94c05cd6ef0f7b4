/*
 * Handles in-game buttons and panels: pause, resume, restart, next, home, lifter, engine start,
 * lights, siren and horn. Level, bus, map and siren state come from the GameManager found in
 * Start. Pause sets Time.timeScale to 0, and each exit path sets it back to 1. Level success and
 * level fail both hide the gameplay UI, force the brake on through UIController and tween their
 * panel into view.
 */
using UnityEngine;
using System.Collections;

public class UIManager : MonoBehaviour {
    public GameObject Loading;
	public GameObject Lifter;
    /// <summary>
    /// Records whether the lift was last sent up. It changes only when a new play starts.
    /// </summary>
    private bool isLifterUp;
    [SerializeField]GameManager GM;
    public GameObject liftupbtn;
    public Texture[] liftText;
    [SerializeField]AudioSource btnTap;

    public GameObject engineBtn;
    public AudioSource hornSound;

    public GameObject GameplayUI;

    public GameObject PausePanel;
    public GameObject LevelSuccessPanel;
    public GameObject LevelFailPanel;

    public Texture lightOn;
    public Texture lightOff;
    bool isLightOn;

    public UnityEngine.UI.Text gameoverText;

    public GameObject topBar;
    public GameObject bottomBar;

    public GameObject TextforStops;


    // Use this for initialization
    void Start () {
	    GM = GameObject.Find("GameManager").GetComponent<GameManager>();
		// Lifter is replaced with the GameManager's Bus, so the lift animation is looked up inside
		// the bus hierarchy.
		Lifter = GameObject.Find ("GameManager").GetComponent<GameManager>().Bus;
	}

	// Update is called once per frame
	void Update () {
	}

    public void LiftUpBtnPressed()
    {
        // Button taps make a sound only when the Sound preference is 1.
        if (PlayerPrefs.GetInt("Sound") == 1)
        {
            btnTap.Play();
        }
		Animation anim = Lifter.GetComponentInChildren<Animation>();
		// Presses while the animation is playing are ignored, so the lift cannot change direction
		// mid-motion.
		if (!anim.isPlaying && !isLifterUp)
		{
			anim["Liftup"].speed = 0.1f;
			anim.Play("Liftup");
            isLifterUp = true;
            liftupbtn.GetComponent<UnityEngine.UI.RawImage>().texture = liftText[0];
        }
        else if(!anim.isPlaying && isLifterUp)
        {
            isLifterUp = false;
			// Lowering plays the same clip backwards, using a negative speed with the time set to
			// the clip's end.
			anim["Liftup"].speed = -0.1f;
			anim["Liftup"].time = anim["Liftup"].length; 
			anim.Play("Liftup");
            liftupbtn.GetComponent<UnityEngine.UI.RawImage>().texture = liftText[1];
        }
    }

    public void PauseBtnPressed()
    {
        if (PlayerPrefs.GetInt("Sound") == 1)
        {
            btnTap.Play();
        }
        // A timeScale of 0 stops scaled time. Resume, Restart, Next and Home each set it back to
        // 1.
        Time.timeScale = 0;
        PausePanel.GetComponent<TweenPosition>().PlayForward();
        GameplayUI.SetActive(false);
        // Shows an interstitial as the pause panel slides in.
        ConsoliAds.Instance.ShowInterstitial(3);
    }

    public void ResumeBtnPressed()
    {
        if (PlayerPrefs.GetInt("Sound") == 1)
        {
            btnTap.Play();
        }
        Time.timeScale = 1;
        PausePanel.GetComponent<TweenPosition>().PlayReverse();
        GameplayUI.SetActive(true);
    }

    public void RestartBtnPressed()
    {
        if (PlayerPrefs.GetInt("Sound") == 1)
        {
            btnTap.Play();
        }
        // Shows the loading screen with Load.LevelToLoad set to 2.
        Load.LevelToLoad = 2;
        Time.timeScale = 1;
        Loading.SetActive(true);
    }

    public void NextBtnPressed()
    {
        Time.timeScale = 1;
        Loading.SetActive(true);
        ConsoliAds.Instance.ShowInterstitial(1);
		// The 4 s wait runs in scaled time, which is why timeScale is reset to 1 first.
		// LevelToLoad is set to 1 only after the wait.
		StartCoroutine (wait ());
    }

	IEnumerator wait(){
		yield return new WaitForSeconds (4f);
		Load.LevelToLoad = 1;
	}

    public void HomeBtnPressed()
    {
        if (PlayerPrefs.GetInt("Sound") == 1)
        {
            btnTap.Play();
        }
        Time.timeScale = 1;
        // Loads scene index 0 directly, without the loading screen.
        Application.LoadLevel(0);
    }

    public void EnableGamePlayUI()
    {
        GameplayUI.SetActive(true);
        // The map is shown and hidden together with the gameplay UI only in levels 1 to 3.
        if (GM.CurrentLevelNum == 1 ||GM.CurrentLevelNum == 2 || GM.CurrentLevelNum == 3)
        {
			GM.Map.SetActive (true);
        }
    }

    public void DisableGamePlayUI()
    {
        GameplayUI.SetActive(false);
        if (GM.CurrentLevelNum == 1 || GM.CurrentLevelNum == 2 || GM.CurrentLevelNum == 3)
        {
            GM.Map.SetActive(false);
        }
    }

	IEnumerator SuccessWait(){
		yield return new WaitForSeconds (3f);
	}

    public void ShowLevelSuccess()
    {
		StartCoroutine (SuccessWait ());
        GameplayUI.SetActive(false);
        GameObject.Find("UIController").GetComponent<UIController>().isBrake(true);
        LevelSuccessPanel.GetComponent<TweenPosition>().PlayForward();
        StartCoroutine("ShowADSuccess");
    }

	IEnumerator LevelFail(){
		yield return new WaitForSeconds (2f);
		// The fail text is read from GameManager after the 2 s delay, so a value set during the
		// delay still appears.
		gameoverText.text = GM.gameoverTextGM;
        LevelFailPanel.GetComponent<TweenPosition>().PlayForward();
	}

    public void ShowLevelFail()
    {
       
        StartCoroutine("ShowADFail");
        GameplayUI.SetActive(false);
        GameObject.Find("UIController").GetComponent<UIController>().isBrake(true);
		StartCoroutine (LevelFail ());
    }

    IEnumerator ShowADSuccess()
    {
        yield return new WaitForSeconds(2f);
    }

    IEnumerator ShowADFail()
    {
        yield return new WaitForSeconds(2f);
    }
   
    public void StartBtnPressed()
    {
        engineBtn.SetActive(true);
    }

    public void EngineStart(GameObject sender)
    {
		print ("ENGINNEEEEE");
        // Notifies GameManager of the engine start and starts the car before the button's sound
        // and visuals are handled.
        GM.EngineStarted();
        GM.StartCar();
		// The engine sound plays only when sound is enabled and the clip is not already playing.
		if (AppController.IsSound && !sender.GetComponent<AudioSource> ().isPlaying) {
			sender.GetComponent<AudioSource> ().Play ();
		}
        // Stops the button's pulsing scale tween and resets it to unit scale.
        sender.GetComponent<TweenScale>().enabled = false;
        sender.transform.localScale = new Vector3(1, 1, 1);
        StartCoroutine("DisableEngineBtn");
    }

    /// <summary>
    /// After one second, hides the engine button and slides the top and bottom bars into view.
    /// </summary>
    IEnumerator DisableEngineBtn()
    {
        yield return new WaitForSeconds(1f);
        engineBtn.SetActive(false);
        topBar.GetComponent<TweenPosition>().PlayForward();
        bottomBar.GetComponent<TweenPosition>().PlayForward();
    }

    public void LightsToggle(GameObject sender)
    {
        GM.lightActions();
        // The texture is chosen from isLightOn before it is flipped, so the first press shows
        // lightOff.
        if (isLightOn)
        {
            sender.GetComponent<UnityEngine.UI.RawImage>().texture = lightOn;
        }
        else
        {
            sender.GetComponent<UnityEngine.UI.RawImage>().texture = lightOff;
        }
        
        isLightOn = !isLightOn;
    }

    public void SirenToggle()
    {
        // Each press flips the siren between playing and stopped.
        if (GM.SirenSound.isPlaying)
        {
            GM.SirenSound.Stop();
        }
        else
        {
            GM.SirenSound.Play();
        }
        
    }

    public void hornSoundPlay()
    {
        // Holding the horn does not restart the clip while it is still playing.
        if (!hornSound.isPlaying)
        {
            hornSound.Play();
        }
    }
    public void hornSoundStop()
    {
        hornSound.Stop();
    }

}
