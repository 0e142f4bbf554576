/*
 * Shows the shotgun shadow images only while the saved "ArmaInUso" is "fucile", as mano sets on
 * pickup. Any other or missing value, such as the "pistola" that QuitPause saves, hides them.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityStandardAssets.CrossPlatformInput;
using UnityEngine.SceneManagement;

public class ombrefucile : MonoBehaviour {

    public string ArmaInUso;

    public Image[] ombre;

    // Use this for initialization
    void Start ()
    {
        
    }
	
	// Update is called once per frame
	void Update ()
    {
	    // Rebuilt every frame, so child images added later are picked up.
	    ombre = GetComponentsInChildren<Image>();
        ArmaInUso = PlayerPrefs.GetString("ArmaInUso", "pistola");

        if(ArmaInUso == "fucile")
        {
            for(int i = 0; i < ombre.Length; i++)
            {
                ombre[i].enabled = true;
            }
        }
        else
        {
            for (int i = 0; i < ombre.Length; i++)
            {
                ombre[i].enabled = false;
            }
        }
    }
}
