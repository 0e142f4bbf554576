using UnityEngine;

/// <summary>
/// Resets the saved kill counter to 0 when this object starts.
/// </summary>
public class kill0 : MonoBehaviour {

	// Use this for initialization
	void Start () {

        PlayerPrefs.SetInt("zombieUccisi", 0);
	
	}
	
	// Update is called once per frame
	void Update () {
        
        
	}
}
