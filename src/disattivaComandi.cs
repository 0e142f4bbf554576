using UnityEngine;

public class disattivaComandi : MonoBehaviour {
    public GameObject comandi; 
	// Use this for initialization
	void Start () {
        // The controls are hidden when the scene starts.
        comandi.SetActive(false);
    }
	
	// Update is called once per frame
	void Update () {		
	}
}
