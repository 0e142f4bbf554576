using UnityEngine;
using System.Collections;

/// <summary>
/// Shows the loading label 1.5 s after LoadTex is called.
/// </summary>
public class LoadingText : MonoBehaviour {

    public GameObject textLoading;
	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
        
	}

    public void LoadTex()
    {
        // Each call starts its own timer; extra calls only activate the same object again.
        StartCoroutine(schermataLoad());
       
    }

    IEnumerator schermataLoad()
    {
        yield return new WaitForSeconds(1.5f);

        textLoading.SetActive(true);
    }
}
