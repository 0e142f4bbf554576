using UnityEngine;

/// <summary>
/// Gives the rifle at once in survive mode while starting on the pistol.
/// </summary>
public class HaifucileSurv : MonoBehaviour {

	// Use this for initialization
	void Awake () 
    {

        // Set in Awake so scripts reading these keys in Start see them already written.
        PlayerPrefs.SetString("ArmaInUso", "pistola");
        PlayerPrefs.SetInt("trovatoFucile", 1);

	}
	
	void Start () {
	
	}

	// Update is called once per frame
	void Update () {
	
	}
}
