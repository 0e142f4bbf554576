/*
 * Each frame, shows this object's Image only while the saved ArmaInUso value is fucile; a missing
 * key reads as pistola and hides it.
 */
using UnityEngine;
using UnityEngine.UI;

public class fucilAttivo : MonoBehaviour {

    public string ArmaInUso;

    void Start () {
	
	}
	
	void Update () {

        ArmaInUso = PlayerPrefs.GetString("ArmaInUso", "pistola");

        if (ArmaInUso == "fucile")
        {
            gameObject.GetComponent<Image>().enabled = true;
        }
        else
        {
            gameObject.GetComponent<Image>().enabled = false;
        }

    }
}
