using UnityEngine;

public class clicksound : MonoBehaviour {
    public AudioClip clicS;

    /// <summary>
    /// This needs an AudioSource on the same object.
    /// </summary>
    public void ClickSo()
    {
        GetComponent<AudioSource>().PlayOneShot(clicS);
    }

    // Use this for initialization
    void Start () {
		
	}
	
	// Update is called once per frame
	void Update () {
		
	}
}
