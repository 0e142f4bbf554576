using UnityEngine;

/// <summary>
/// Clears the saved zombie kill count whenever this object starts.
/// </summary>
public class resetZombieKilled : MonoBehaviour
{

    // Use this for initialization
    void Start ()
    {
        PlayerPrefs.SetInt("zombieUccisi", 0);
    }
	
	// Update is called once per frame
	void Update () {
		
	}
}
