/*
 * Highlights the chosen camera speed option. Every frame it reads "VelocitàCamera" (default 1),
 * paints the matching image white and the other two grey. regolaVelocitàContr writes a new value,
 * which shows on the next frame.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityStandardAssets.CrossPlatformInput;
using UnityEngine.SceneManagement;
using UnityEngine.Audio;

public class velocitàContr : MonoBehaviour
{
    public Image zero;
    public Image uno;
    public Image due;

    public int _velocità;

	// Use this for initialization
	void Start ()
    {
        
    }
	
	// Update is called once per frame
    void Update()
    {
        // Defaulting to 1 lights the middle option before any choice is saved; brightness defaults
        // to 0.
        _velocità = PlayerPrefs.GetInt("VelocitàCamera", 1);

        //zero
        if (_velocità == 0)
        {
            // A value outside 0 to 2 matches no branch and leaves the colours unchanged.
            zero.color = Color.white;
            uno.color = Color.grey;
            due.color = Color.grey;

        }

        //uno
        if (_velocità == 1)
        {
            zero.color = Color.grey;
            uno.color = Color.white;
            due.color = Color.grey;
        }

        //due
        if (_velocità == 2)
        {
            zero.color = Color.grey;
            uno.color = Color.grey;
            due.color = Color.white;
        }

    }

    public void regolaVelocitàContr(int valore)
    {
        PlayerPrefs.SetInt("VelocitàCamera", valore);
    }
}
