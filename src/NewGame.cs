/*
 * Loads a scene after a fixed delay. LaodScena loads the scene named in ScenaDaCaricare after 7
 * seconds, and LaodSurvive loads build index zona after 3 seconds.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.SceneManagement;

public class NewGame : MonoBehaviour {
    public string ScenaDaCaricare;

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}
    public void LaodScena()
    {
        StartCoroutine(LoadTemp());
    }

   IEnumerator LoadTemp()
    {
        // WaitForSeconds uses scaled time, so the delay stalls while Time.timeScale is 0.
        yield return new WaitForSeconds(7);
        SceneManager.LoadScene(ScenaDaCaricare);

    }

    public void LaodSurvive(int zona)
    {
        StartCoroutine(LoadSurv(zona));
    }

    IEnumerator LoadSurv(int zona)
    {
        yield return new WaitForSeconds(3);
        SceneManager.LoadScene(zona);

    }
}
