/*
 * Runs a struggle meter: while not won, each second costs the player 3 health and the timer 5
 * points, and each incrementaTimer call adds 7. Reaching 300 sets vittoria, after which the death
 * sound appears after 1.1 s and the object destroys itself after 2 s.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;

public class liberarsi : MonoBehaviour {

    public Slider slider;


    private GameObject player;

    public bool vittoria;

    public GameObject audioMorte;
    

    public float timer = 100;

	// Use this for initialization
	void Start () {
        player = GameObject.FindGameObjectWithTag("Player");

        vittoria = false;
	}
	
	// Update is called once per frame
	void Update () {

        slider.value = timer;

        if (!vittoria)
        {
            decreaseHP();
           

        }

        // From the start value of 100 the meter needs a net gain of 200, e.g. about 29 presses
        // with no drain.
        if (timer >= 300)
        {
            vittoria = true;
        }

        if (vittoria)
        {
            // Both coroutines are started again on every frame after victory; destroying the
            // object 2 s later stops them.
            StartCoroutine(mortezombosuono());
            
        }
        if (vittoria)
        {
            StartCoroutine(distruggi());

           
        }
    }

    public void decreaseHP()
    {
        player.GetComponent<Health>().player_health -= 3 * Time.deltaTime;
        timer -= 5 * Time.deltaTime;

    }

    public void incrementaTimer()
    {
        timer += 7f;
        
    }


    public IEnumerator mortezombosuono()
    {

        yield return new WaitForSeconds(1.1f);

        audioMorte.SetActive(true);
    }

    public IEnumerator distruggi()
    {

        yield return new WaitForSeconds(2);

        Destroy(gameObject);
    }
}
