using UnityEngine;

public class DanniCristiano : MonoBehaviour {
    public AudioClip[] danni;
    public AudioClip morteCristiano;
    // Use this for initialization
    void Start () {    }
	
	// Update is called once per frame
	void Update () {        
    }

    public void PlayDannoRandom()
    {
        // Random.Range with ints excludes the upper bound, so any clip can be picked. danni must
        // hold at least one clip.
        GetComponent<AudioSource>().PlayOneShot(danni[Random.Range(0, danni.Length)]);
    }
}
