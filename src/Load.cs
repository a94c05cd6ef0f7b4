/*
 * Loads the next scene. With LoadSelection set, it waits one second and loads the build index
 * after the current one. Otherwise it loads LevelToLoad at once; LevelToLoad is static, so its
 * value stays set across scene loads.
 */
using UnityEngine;
using System.Collections;

public class Load : MonoBehaviour
{

    public static int LevelToLoad;
    public bool LoadSelection;

    void Awake () 
	{
        print("load " + LevelToLoad);
		if (LoadSelection == true) {
			
			StartCoroutine (Waiting ());
		} else {
			
			Application.LoadLevel (LevelToLoad);
		}

	}

    void Update()
	{

	}

    IEnumerator Waiting()
    {
        yield return new WaitForSeconds(1.0f);
		Application.LoadLevel (Application.loadedLevel + 1);

    }
}
