/*
 * Shows either On or Off according to the saved "survive" preference; Start and AttivasurviveMode
 * run the same check, so calling the method refreshes the display after the preference changes.
 */
using UnityEngine;

public class ActiveSurvive : MonoBehaviour {
 public GameObject On;
 public GameObject Off;
 string salvataggio;

	// Use this for initialization
	void Start () {
        salvataggio = PlayerPrefs.GetString("survive");
        // Only the exact string "on" shows On; any other stored value, or none, shows Off.
        if (salvataggio == "on")
        {
            On.SetActive(true);
            Off.SetActive(false);
        }
        else{
            On.SetActive(false);
            Off.SetActive(true);
        }
		
	}
	
	// Update is called once per frame
	void Update () {
		
	}

    public void AttivasurviveMode()
    {
        salvataggio = PlayerPrefs.GetString("survive");
        if (salvataggio == "on")
        {
            On.SetActive(true);
            Off.SetActive(false);
        }
        else
        {
            On.SetActive(false);
            Off.SetActive(true);
        }
    }
}
