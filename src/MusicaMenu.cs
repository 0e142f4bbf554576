using UnityEngine;

/// <summary>
/// Removes any music object left over from a gameplay scene when the menu starts.
/// </summary>
public class MusicaMenu : MonoBehaviour {

    

    // Use this for initialization
    void Start ()
    {
        GameObject Musica = GameObject.Find("Musica(Clone)");
        if (Musica)
        {
            Destroy(Musica);
        }

    }
	
	// Update is called once per frame
	void Update () {
	
	}
}
