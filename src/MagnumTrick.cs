using UnityEngine;

/// <summary>
/// Unlocks the weapon switch and resets the choice to the pistol whenever this object wakes.
/// </summary>
public class MagnumTrick : MonoBehaviour
{
    // Use this for initialization
    void Awake ()
    {
        PlayerPrefs.SetInt("PuoiMagnum", 1);
        PlayerPrefs.SetInt("Magnum", 0);
    }

    void Start () {

    }
	
	// Update is called once per frame
	void Update () {
		
	}
}
