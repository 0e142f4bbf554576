/*
 * After no "ZombieAttivo" objects remain for tempoDiVia seconds, enables the targetNewScene
 * component on a child.
 */
using UnityEngine;
using System.Collections;

public class zombieViviNewscript : MonoBehaviour {

    public GameObject[] zombies;
    public float tempoDiVia = 1.5f;

    // Use this for initialization
    void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {

        zombies = GameObject.FindGameObjectsWithTag("ZombieAttivo");
        // This object is not destroyed, so a coroutine starts on every frame while the count is
        // zero. Each one just enables the same component again.
        if(zombies.Length <= 0)
        {
            StartCoroutine(attivaTarget());
        }
	}

    IEnumerator attivaTarget()
    {
        yield return new WaitForSeconds(tempoDiVia);
        gameObject.GetComponentInChildren<targetNewScene>().enabled = true;
    }
}
