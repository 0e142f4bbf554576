/*
 * Hides its own object 1.5 seconds after it becomes active.
 */
using UnityEngine;
using UnityEngine.UI;

public class timeActivated : MonoBehaviour {

    float timer;

void Start ()
    {
           
            timer = 1.5f;
        
    }
	
	// Update is called once per frame
	void Update ()
    {
        timer -= Time.deltaTime * 1f;

        if (timer <= 0f)
        {
            gameObject.SetActive(false);
            // Start runs only once, so this reset gives each later activation a full 1.5 seconds.
            timer = 1.5f;
        }

        Debug.Log(timer);
    }
}
