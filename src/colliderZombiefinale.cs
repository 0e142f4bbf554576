/*
 * When an object tagged Zombie enters this trigger, shows the kill panel, swaps the old target for
 * the new one if target is set, and destroys this object.
 */
using UnityEngine;

public class colliderZombiefinale : MonoBehaviour {
    public GameObject pannelloAmmazzaZombie;
    public GameObject targetVecchio;
    public GameObject targetNuovo;
    public bool target;
    // Use this for initialization
    void Start () {
		
	}
	
	// Update is called once per frame
	void Update () {
		
	}

    void OnTriggerEnter(Collider coll)
    {

        if (coll.gameObject.tag == "Zombie")
        {
            pannelloAmmazzaZombie.SetActive(true);
            if (target == true)
            {
                targetVecchio.SetActive(false);
                targetNuovo.SetActive(true);
            }
            // Destroying this object keeps the trigger from firing again.
            Destroy(gameObject);
        }
    }

}
