/*
 * Stays active only if "PuoiMagnum" is saved as 1. SwithArma flips the saved "Magnum" value
 * between 0 and 1, and Magnum reads that value to show the matching gun.
 */
using UnityEngine;

public class SwitchArma : MonoBehaviour
{

    private int puoiMagnum;
    private int magnum;

    void Awake ()
    {
        puoiMagnum = PlayerPrefs.GetInt("PuoiMagnum", 0);

        if (puoiMagnum == 1)
        {
            gameObject.SetActive(true);
        }
        else
        {
            gameObject.SetActive(false);
        }
    }

    // Update is called once per frame
    void Update () {
        // Reread every frame so the flip always starts from the latest saved value.
        magnum = PlayerPrefs.GetInt("Magnum", 0);
    }

    public void SwithArma()
    {
            if (magnum == 0)
            {
                PlayerPrefs.SetInt("Magnum", 1);
            }
            else
            {
                PlayerPrefs.SetInt("Magnum", 0);
            }
        
    }
}
