/*
 * Loads a scene by build index after a delay: CambiaScenaDel starts a coroutine that waits 0.6
 * seconds, then loads it.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.SceneManagement;

public class cambiodelay : MonoBehaviour {

	// Use this for initialization
	void Start () {
		
	}
	
	// Update is called once per frame
	void Update () {
		
	}
    public void CambiaScenaDel(int scenaDaCaricare)
    {
        StartCoroutine(cambioscenaDelay(scenaDaCaricare));
    }

    public IEnumerator cambioscenaDelay(int scenaDaCaricare)
    {
        // WaitForSeconds uses scaled time, so the load waits while timeScale is 0.
        yield return new WaitForSeconds(0.6f);
        SceneManager.LoadScene(scenaDaCaricare); 
    }
}
