/*
 * Watches a wave: once no objects tagged "ZombieAttivo" remain, it waits tempoDiVia seconds and
 * then moves the scene on. If Next is set, Next is activated as the following step. If not, the
 * action button is hidden, the optional hand buttons are shown and the zone-change object is
 * activated. In both cases this object is destroyed.
 */
using UnityEngine;
using System.Collections;

public class zombieVIvi : MonoBehaviour {

    public GameObject[] zombies;
    public GameObject Next;
    public GameObject Cambiozona;
    public GameObject ActionButton;
    public GameObject ManoButtons;
    public float tempoDiVia = 1.5f;

    // Use this for initialization
    void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {

        zombies = GameObject.FindGameObjectsWithTag("ZombieAttivo");
        // A new coroutine starts on every frame while the count stays zero. When the first one
        // finishes, it destroys this object, which stops the rest.
        if(zombies.Length == 0)
        {
            StartCoroutine(attivaTarget());
        }
	}

    IEnumerator cambiaVisuale()
    {
        yield return new WaitForSeconds(1.0f);
        GameObject player = GameObject.FindGameObjectWithTag("Player");
        GameObject guardaQui = GameObject.FindGameObjectWithTag("GuardaQui");
        GameObject cam = GameObject.FindGameObjectWithTag("MainCamera");
        player.transform.rotation = Quaternion.Slerp(player.transform.rotation, Quaternion.LookRotation(guardaQui.transform.position - transform.position), 10 * Time.deltaTime);
        player.GetComponent<MouseLook>().enabled = false;
        cam.GetComponent<MouseLook>().enabled = false;
        
    }

    IEnumerator attivaTarget()
    {
        yield return new WaitForSeconds(tempoDiVia);
        if (Next)
        {
            
            Next.SetActive(true);
            Destroy(gameObject);
        }
        else
        {
            ActionButton.SetActive(false);
            // ManoButtons is optional and is only shown when it is assigned.
            if (ManoButtons)
            {
                ManoButtons.SetActive(true);
            }
            
            Cambiozona.SetActive(true);
            Destroy(gameObject);
        }
    }
}
