using UnityEngine;

public class AppController
{
	// Sound is the PlayerPrefs setting "Sound" (1 on) that UIManager reads for the button taps.
	public static bool IsSound
	{
		get { return PlayerPrefs.GetInt ("Sound") == 1; }
		set { PlayerPrefs.SetInt ("Sound", value ? 1 : 0); }
	}
	public static bool IsMusic;
	public static int UnlockedLevels;
}
