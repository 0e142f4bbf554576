/*
 * Shows the pistol shadow images only while the saved "ArmaInUso" is "pistola", which is also the
 * default when the key is missing. Every frame it collects every Image on this object and its
 * children and enables or disables them all together.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityStandardAssets.CrossPlatformInput;
using UnityEngine.SceneManagement;

public class ombrePistola : MonoBehaviour {

    public string ArmaInUso;

    public Image[] ombre;

    // Use this for initialization
    void Start ()
    {
        
    }
	
	// Update is called once per frame
	void Update ()
    {
	    // Rebuilt every frame; by default GetComponentsInChildren skips components on inactive
	    // children.
	    ombre = GetComponentsInChildren<Image>();
        ArmaInUso = PlayerPrefs.GetString("ArmaInUso", "pistola");

        if(ArmaInUso == "pistola")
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
