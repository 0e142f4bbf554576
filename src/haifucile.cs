using UnityEngine;

/// <summary>
/// Hides this object at start unless the rifle has been found; a missing key counts as not found.
/// </summary>
public class haifucile : MonoBehaviour {

    public int haifu;
    // Use this for initialization
    void Start () {

        haifu = PlayerPrefs.GetInt("trovatoFucile", 0);

        if (haifu == 0)
        {
            gameObject.SetActive(false);
        }

    }
	
	// Update is called once per frame
	void Update () {
	
	}
}
