using UnityEngine;
using UnityEngine.UI;

public class TimerScript : MonoBehaviour
{
	// Bool to control if the countdown is going or not
	public bool canCountDown;
	// The UI.Text component that will display the text
	public Text countDownText;
	// The time in seconds that we will countdown from
	public float countDownSeconds;
    // Use this for initialization
    void Awake() {
    }

    // Update is called once per frame
    void FixedUpdate()
    {
        // Counts down only in game with canCountDown set; in FixedUpdate, Time.deltaTime gives the
        // fixed step.
        if (gameObject.GetComponent<GameManager>().gameState == GameManager.GameState.InGame && canCountDown)
        {
			countDownSeconds -= Time.deltaTime;

			// RoundToInt returns an int, so division by 60 is integer division.
			float minutes = Mathf.Floor (Mathf.RoundToInt (countDownSeconds) / 60);
			float seconds = Mathf.RoundToInt (countDownSeconds % 60);

			string minutesText = string.Empty;
			string secondsText = string.Empty;

			if (minutes < 10f) {
				minutesText = "0" + minutes.ToString ();
			} else {
				minutesText = minutes.ToString ();
			}

			if (seconds < 10f) {
				secondsText = "0"+seconds.ToString ();
			} else {
				secondsText = seconds.ToString ();
			}

			// Rounding can yield 60: at 59.6 s, minutes is 1 and seconds rounds to 60, so this
			// shows 01:00.
			if (seconds == 60f) {
				secondsText = "00";
			}
				
			countDownText.text = minutesText + ":" + secondsText;

			// Fails once the display reads 00:01, below about 1.5 seconds left; 00:00 is never
			// reached here.
			if (minutesText == "00" && secondsText == "01") {				
				print ("LEVEL FAILED");
				gameObject.GetComponent<GameManager>().gameoverTextGM = "Time Over";
				gameObject.GetComponent<GameManager>().LevelFailed ();			

			}
        }
    }
}
