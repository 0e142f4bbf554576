using UnityEngine;

//per disattivare audio in menu in pausa
public class audiopause : MonoBehaviour {
    public bool IsSurviveMode;
	// Use this for initialization
	void Start () {
       
	}
	
	// Update is called once per frame
	void Update () {
        // In survive mode the global volume is left as it was last set.
        if (IsSurviveMode == false)
        {
            // A zero time scale is treated as paused, and all audio is muted through the listener.
            if (Time.timeScale == 0)
            {
                AudioListener.volume = 0;
            }

            else
            {
                AudioListener.volume = 1;
            }
        }
    }
}
