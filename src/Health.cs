/*
 * Tracks the player's health, loading it from "HPplayer" unless in survive mode, and caps it at
 * 200. At or below zero it plays the camera's "Die" animation. After 2 accumulated seconds it
 * saves the scene name, shows an interstitial and loads the matching game-over scene.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

public class Health : MonoBehaviour {
	/// <summary>
	/// Never assigned in this class, so it stays 0 and acts as the death threshold.
	/// </summary>
	private float player_health_min;
	public float player_health = 100;
	
	private float timeout;
	public int explosition_damage = 4;
	public Text HP;
	public int bullet_damage;
    public bool isSurviveMode;

    public GameObject cristiano;
    public GameObject Interstitial;

	// Use this for initialization
	void Start () {
        if (!isSurviveMode)
        {
		player_health = PlayerPrefs.GetFloat("HPplayer", 100);

        }

		cristiano = GameObject.Find("dannoCristiano2");
	
	}
	
	// Update is called once per frame
	void Update () {

		if (player_health <= player_health_min) {

			// The death sequence runs only when this object has no Rigidbody.
			if(!gameObject.GetComponent<Rigidbody>())
			{
                GetComponentInChildren<Camera>().GetComponent<Animation>().Play("Die");
                timeout += Time.deltaTime;

				if(timeout >= 2)
				{
					PlayerPrefs.SetString("UltimoLivello", SceneManager.GetActiveScene().name);

	                if (!isSurviveMode)
	                {
	                    Interstitial.GetComponent<AdInterstitial>().ShowInter();
	                    SceneManager.LoadScene("GameOver");
	                }
	                else
	                {
	                    Interstitial.GetComponent<AdInterstitial>().ShowInter();
	                    SceneManager.LoadScene("gameOverSurv");
	                }
				}
			}

			// Clamping to the minimum keeps health at 0, so the check repeats every frame until
			// the scene changes.
			player_health = player_health_min;
		}

		if (player_health == 0) {
			
			cristiano.GetComponent<AudioSource>().enabled = true;
		}


        // Health above 200, e.g. from a medikit, is cut back to 200 each frame.
        if (player_health >= 200)
        {
            player_health = 200;
        }
	}

    public void Del()
    {
        player_health -= explosition_damage;
    }

	void  OnGUI ()
	{       
			HP.text= string.Empty+Mathf.Round(player_health);
		
    }
}
