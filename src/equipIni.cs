using UnityEngine;

public class equipIni : MonoBehaviour {

	// Use this for initialization
	void Start () {
        // This overwrites any saved weapon, so every start resets the weapon to "pistola".
        PlayerPrefs.SetString("ArmaInUso","pistola");
	}
	
	// Update is called once per frame
	void Update () {		
	}
}
