/*
 * Turns on luce1 at saved brightness 1 and luce2 at level 2, checking every frame; neither light
 * is turned back off here.
 */
using UnityEngine;

public class prefabLuminoisita : MonoBehaviour
{

    public int _luminosità;

    public GameObject luce1;
    public GameObject luce2;

    void Start()
    {

    }

    void Update()
    {

        _luminosità = PlayerPrefs.GetInt("luminosità", 0);
        if (_luminosità == 1)
        {
            luce1.SetActive(true);
        }

        if (_luminosità == 2)
        {
            luce2.SetActive(true);
        }
    }
}
