using UnityEngine;

/// <summary>
/// Keeps this object alive across scene loads.
/// </summary>
public class Indistruttibile : MonoBehaviour {

	// Use this for initialization
	void Start () {

        DontDestroyOnLoad(gameObject);

	}
	
	// Update is called once per frame
	void Update () {
	
	}
}
