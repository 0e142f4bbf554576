/*
 * Activates target half a second after this object starts. Calling spawn again repeats the delayed
 * activation.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using UnityStandardAssets.CrossPlatformInput;
using UnityEngine.SceneManagement;

public class retardoSpawn : MonoBehaviour
{

    public GameObject target;

	// Use this for initialization
	void Start ()
    {
        spawn();
    }
	
	// Update is called once per frame
	void Update ()
    {

    }

    public void spawn()
    {
        StartCoroutine(spawnSurv());
    }

    IEnumerator spawnSurv()
    {
        // Scaled time, so the activation waits while the game is paused.
        yield return new WaitForSeconds(0.5f);
            target.SetActive(true);
    }
}
