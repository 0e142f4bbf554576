using UnityEngine;

/// <summary>
/// Turns on the lights and plays the zombie scream together.
/// </summary>
public class uro : MonoBehaviour
{
    public AudioClip urloZombie;
    public GameObject luci;

    public void UrloAttiva()
    {
        luci.SetActive(true);

        GetComponent<AudioSource>().PlayOneShot(urloZombie);
    }

	// Use this for initialization
	void Start () {
		
	}
	
	// Update is called once per frame
	void Update () {
		
	}
}
