/*
 * Pulses the Animator bools "rel" and "spara". reload and spara set their flag, and a coroutine
 * clears it after 0.3 or 0.1 seconds. Update copies both flags to the Animator every frame, so
 * transitions can see the short true window.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using UnityStandardAssets.CrossPlatformInput;
using UnityEngine.SceneManagement;

public class reloadGun : MonoBehaviour
{
    private Animator anim;
    public bool _rel;
    public bool _spara;

    // Use this for initialization
    void Start ()
    {
        anim = gameObject.GetComponent<Animator>();
	}
	
	// Update is called once per frame
	void Update ()
    {
        anim.SetBool("rel", _rel);
        anim.SetBool("spara", _spara);
    }

    public void reload()
    {
        _rel = true;
        StartCoroutine(relOff());
    }

    IEnumerator relOff()
    {
        // Scaled time, so while Time.timeScale is 0 the flag stays true.
        yield return new WaitForSeconds(0.3f);
        _rel = false;
    }

    public void spara()
    {
        _spara = true;
        StartCoroutine(sparaOff());
    }

    IEnumerator sparaOff()
    {
        yield return new WaitForSeconds(0.1f);
        _spara = false;
    }
}
