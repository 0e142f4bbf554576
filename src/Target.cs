/*
 * Marks a point the player walks to. On start and every frame it makes the "Player"-tagged
 * object's PlayerFollowTarget look up the "Target"-tagged object. When the player enters its
 * trigger, it turns off the player's AudioSource, wakes every zombie in zombies and destroys
 * itself.
 */
using UnityEngine;

public class Target : MonoBehaviour {

    public GameObject[] zombies;
    // Use this for initialization
    void Start () {

        GameObject player = GameObject.FindGameObjectWithTag("Player");
        if (player)
        {
            player.GetComponent<PlayerFollowTarget>().FindTarget();
         }
    }
	
	    public void FindPL()
    {
        GameObject player = GameObject.FindGameObjectWithTag("Player");
        if (player)
        {
            player.GetComponent<PlayerFollowTarget>().FindTarget();
        }
    }


    void OnTriggerEnter(Collider coll)
    {
        if (coll.gameObject.tag == "Player")
        {
            coll.GetComponent<AudioSource>().enabled = false;


            foreach (GameObject zombie in zombies)
            {
                // Skips entries already destroyed, since Unity's bool test on a destroyed object
                // is false.
                if (zombie)
                {
                    zombie.gameObject.GetComponentInChildren<controllerzombie>()._move = true;
                    zombie.gameObject.GetComponent<zombie_Move>().enabled = true;
                    zombie.gameObject.GetComponent<AudioSource>().enabled = true;
                }
            }
            // Once this object is destroyed, a PlayerFollowTarget whose target is this Transform
            // tests it as false, stops moving and turns its audio off.
            Destroy(gameObject);
        }
    }
    // Update is called once per frame
    void Update ()
    {
        FindPL();
    }
}
