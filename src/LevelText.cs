/*
 * Reads the saved LevelNumber plus one once at Start and writes it as "Level: N" to this object's
 * Text every frame; for example, a stored 0 shows Level: 1.
 */
using UnityEngine;

public class LevelText : MonoBehaviour
{

    int lvl;

	void Start () 
    {

        lvl = PlayerPrefs.GetInt("LevelNumber", 0) + 1;
        print(lvl);
	
	}

    void Update()
    {

        GetComponent<UnityEngine.UI.Text>().text = "Level: " + lvl;

    }

}
