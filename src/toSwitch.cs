using UnityEngine;

/// <summary>
/// Shows the switch hint only after the magnum has been unlocked.
/// </summary>
public class toSwitch : MonoBehaviour
{

    private int puoiMagnum;

    public GameObject switchText;

    // Use this for initialization
    void Awake ()
    {
        puoiMagnum = PlayerPrefs.GetInt("PuoiMagnum", 0);

        if(puoiMagnum == 1)
        {
            switchText.SetActive(true);
        }
        else
        {
            switchText.SetActive(false);
        }
    }

    void Start ()
    {

    }

    // Update is called once per frame
    void Update ()
    {
		
	}
}
