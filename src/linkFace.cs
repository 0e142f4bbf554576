using UnityEngine;

public class linkFace : MonoBehaviour {

 

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {

       

        
	}

    /// <summary>
    /// Opens the link passed in, usually wired to a UI button's argument.
    /// </summary>
    public void openLink(string _link)
    {
        Application.OpenURL(_link);
    }
}
