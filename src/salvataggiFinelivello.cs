/*
 * Saves the active scene's name as "UltimoLivello" on start. SaveFinelv saves the player's current
 * health and the ammo of the first Gun found on the player or its children.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityStandardAssets.CrossPlatformInput;
using UnityEngine.SceneManagement;

public class salvataggiFinelivello : MonoBehaviour
{

    // Use this for initialization
    void Start ()
    {
        PlayerPrefs.SetString("UltimoLivello", SceneManager.GetActiveScene().name);
    }
	
	// Update is called once per frame
	void Update () {
		
	}

    public void SaveFinelv()
    {
        GameObject player = GameObject.FindGameObjectWithTag("Player");
        PlayerPrefs.SetFloat("HPplayer", player.GetComponent<Health>().player_health);
        PlayerPrefs.SetInt("Munizioni", player.GetComponentInChildren<Gun>().Munizioni);

    }
}
