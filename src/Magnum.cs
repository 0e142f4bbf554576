/*
 * Shows either the pistol object or the magnum object from the saved "Magnum" preference. The
 * value is read in Awake and again every frame, so a value written to that key elsewhere takes
 * effect on the next frame.
 */
using UnityEngine;

public class Magnum : MonoBehaviour
{
    private int _gun;

    public GameObject pistola;
    public GameObject magnum;


    private void Awake()
    {
        _gun = PlayerPrefs.GetInt("Magnum", 0);

        // Only 1 selects the magnum; 0 (the default) or any other value shows the pistol.
        if (_gun == 1)
        {
            pistola.SetActive(false);
            magnum.SetActive(true);
        }
        else
        {
            pistola.SetActive(true);
            magnum.SetActive(false);
        }
    }

    // Use this for initialization
    void Start () {
        
	}
	
	// Update is called once per frame
	void Update () {
        _gun = PlayerPrefs.GetInt("Magnum", 0);

        if (_gun == 1)
        {
            pistola.SetActive(false);
            magnum.SetActive(true);
        }
        else
        {
            pistola.SetActive(true);
            magnum.SetActive(false);
        }

    }
}
