using UnityEngine;
using UnityEngine.UI;
using UnityStandardAssets.CrossPlatformInput;
using UnityEngine.SceneManagement;

/// <summary>
/// Has no behaviour; its lifecycle methods are empty.
/// </summary>
public class newStageUnlock : MonoBehaviour {

	// Use this for initialization
	void Start ()
    {
        

    }

    // Update is called once per frame
    void Update () {
	    
	}
}
