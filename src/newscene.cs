using UnityEngine;
using UnityEngine.SceneManagement;

/// <summary>
/// Loads a scene by build index, as given by a UI button argument.
/// </summary>
public class newscene : MonoBehaviour {

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}

    public void caricaScena(int scena)
    {
        SceneManager.LoadScene(scena);
    }
}
