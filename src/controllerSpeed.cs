/*
 * Stores the camera-speed choice, 0, 1 or 2, that MouseLook reads in Start.
 */
using UnityEngine;

public class controllerSpeed : MonoBehaviour {
	
    public void lento()
    {
        PlayerPrefs.SetInt("VelocitàCamera",0);
    }
    public void normale()
    {
        PlayerPrefs.SetInt("VelocitàCamera", 1);
    }
    public void veloce()
    {
        PlayerPrefs.SetInt("VelocitàCamera", 2);
    }
}
