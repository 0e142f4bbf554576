using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Turns on the fade object 1.5 s after start.
/// </summary>
public class timefade : MonoBehaviour {

    public GameObject fade;

	// Use this for initialization
	void Start ()
    {
        StartCoroutine(timefadenero());

    }
	
	// Update is called once per frame
	void Update ()
    {

    }

    public IEnumerator timefadenero()
    {
        yield return new WaitForSeconds(1.5f);
        fade.SetActive(true);
    }
}
