using UnityEngine;

/// <summary>
/// Present only once the magnum is unlocked; SwithArma flips the saved choice between 0 and 1.
/// </summary>
public class SwitchArma : MonoBehaviour
{

    private int i;
    private int a;

    void Awake ()
    {
        i = PlayerPrefs.GetInt("PuoiMagnum", 0);

        if (i == 1)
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
        // The value is cached each frame and read by SwithArma.
        a = PlayerPrefs.GetInt("Magnum", 0);
    }

    public void SwithArma()
    {
            if (a == 0)
            {
                PlayerPrefs.SetInt("Magnum", 1);
            }
            else
            {
                PlayerPrefs.SetInt("Magnum", 0);
            }
        
    }
}
