using UnityEngine;

/// <summary>
/// Marks survive mode as unlocked and clears the saved last level.
/// </summary>
public class salvaSurvive : MonoBehaviour
{
    // Use this for initialization
    void Start ()
    {
    }
	
	// Update is called once per frame
	void Update () {
		
	}

    public void sbloccaSurviveMode()
    {
        PlayerPrefs.SetString("survive", "on");
        PlayerPrefs.SetString("UltimoLivello", "niente");
    }
}
