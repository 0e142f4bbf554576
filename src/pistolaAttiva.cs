/*
 * Enables this object's own Image only while the saved "ArmaInUso" is "pistola" or unset. It
 * checks every frame, so a weapon change shows at once.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityStandardAssets.CrossPlatformInput;
using UnityEngine.SceneManagement;

public class pistolaAttiva : MonoBehaviour {

    public string ArmaInUso;

    // Use this for initialization
    void Start ()
    {
        
    }
	
	// Update is called once per frame
	void Update () {
	    
        ArmaInUso = PlayerPrefs.GetString("ArmaInUso", "pistola");

        if (ArmaInUso == "pistola")
        {
            GetComponent<Image>().enabled = true;
        }
        else
        {
            GetComponent<Image>().enabled = false;
        }
    }
}
