using UnityEngine;
using UnityEngine.UI;
using UnityStandardAssets.CrossPlatformInput;
using UnityEngine.SceneManagement;

/// <summary>
/// Makes a new group whenever none named "GruppiZombies" exists.
/// </summary>
public class SpawnGruppi : MonoBehaviour
{
    public GameObject gruppodacreare;

    // Use this for initialization
    void Start () {
		
	}
	
	// Update is called once per frame
	void Update ()
    {
        // Matches by exact name; the copy is named "GruppiZombies" too, since an instantiated
        // prefab is named with "(Clone)" and would be made again every frame.
        if (GameObject.Find("GruppiZombies") == null)
        {
            Instantiate(gruppodacreare).name = "GruppiZombies";
        }
    }
}
