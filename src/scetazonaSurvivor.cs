/*
 * For each of two survival zones, it shows one of two objects based on a saved value. A "pub" or
 * "colosseo" value of 0, the default, activates pub or colo; any other value activates pub1 or
 * colo1. Start does this once, and Attivasceltasurv repeats the same check on request.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityStandardAssets.CrossPlatformInput;
using UnityEngine.SceneManagement;

public class scetazonaSurvivor : MonoBehaviour
{
    public GameObject pub;
    public GameObject pub1;

    public GameObject colo;
    public GameObject colo1;

    /// <summary>
    /// Cached copies of the saved values, reread by both methods.
    /// </summary>
    int pubSbloccato;
    int colosseoSbloccato;

    // Use this for initialization
    void Start ()
    {
        pubSbloccato = PlayerPrefs.GetInt("pub", 0);
        colosseoSbloccato = PlayerPrefs.GetInt("colosseo", 0);

        if (pubSbloccato == 0)
        {
            pub.SetActive(true);
            pub1.SetActive(false);
        }
        else
        {
            pub.SetActive(false);
            pub1.SetActive(true);
        }

        if (colosseoSbloccato == 0)
        {
            colo.SetActive(true);
            colo1.SetActive(false);
        }
        else
        {
            colo.SetActive(false);
            colo1.SetActive(true);
        }

    }
	
	// Update is called once per frame
	void Update () {
		
	}

    public void Attivasceltasurv()
    {
        // Rereads both keys, since they may have changed since Start.
        pubSbloccato = PlayerPrefs.GetInt("pub", 0);
        colosseoSbloccato = PlayerPrefs.GetInt("colosseo", 0);

        if (pubSbloccato == 0)
        {
            pub.SetActive(true);
            pub1.SetActive(false);
        }
        else
        {
            pub.SetActive(false);
            pub1.SetActive(true);
        }

        if (colosseoSbloccato == 0)
        {
            colo.SetActive(true);
            colo1.SetActive(false);
        }
        else
        {
            colo.SetActive(false);
            colo1.SetActive(true);
        }
    }
}
