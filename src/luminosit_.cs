/*
 * Highlights the chosen brightness option. Every frame it reads the saved "luminosità" level,
 * paints the matching image white and the other two grey. regolaLuminosita writes a new level,
 * which shows on the next frame.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityStandardAssets.CrossPlatformInput;
using UnityEngine.SceneManagement;
using UnityEngine.Audio;

public class luminosità : MonoBehaviour
{
    public Image zero;
    public Image uno;
    public Image due;

    public int _luminosità;

	// Use this for initialization
	void Start ()
    {
        
    }
	
	// Update is called once per frame
	void Update ()
    {
        _luminosità = PlayerPrefs.GetInt("luminosità", 0);

        //zero
        if (_luminosità == 0)
        {
            zero.color = Color.white;
            uno.color = Color.grey;
            due.color = Color.grey;

        }

        //uno
        if (_luminosità == 1)
        {
            zero.color = Color.grey;
            uno.color = Color.white;
            due.color = Color.grey;
        }

        //due
        if (_luminosità == 2)
        {
            zero.color = Color.grey;
            uno.color = Color.grey;
            due.color = Color.white;
        }

    }

    public void regolaLuminosita(int valore)
    {
        PlayerPrefs.SetInt("luminosità", valore);
    }
}
