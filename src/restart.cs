using UnityEngine;
using UnityStandardAssets.CrossPlatformInput;
using UnityEngine.SceneManagement;

/// <summary>
/// Goes back to the scene named "Menù", which must be in the build.
/// </summary>
public class restart : MonoBehaviour {

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	    
	}

    public void _restart()
    {
        SceneManager.LoadScene("Menù");
    }
}
