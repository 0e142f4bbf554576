/*
 * Handles colliders entering this trigger: a Zombie-tagged one removes barriera and zeroes its
 * Zombie_Destroy health. A Player-tagged one outside survive mode plays the camera's Die
 * animation, activates three scene objects and spawns a copy of musica.
 */
using UnityEngine;

public class esplosion : MonoBehaviour {

	public GameObject barriera;
	public GameObject scitta2;
	public GameObject zombies;
	public GameObject musica;
	public GameObject oggetti;

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}
	void OnTriggerEnter(Collider coll){
		if (coll.gameObject.tag == "Zombie") {
			
			Destroy(barriera);
			// Health is read through the parent, so the collider may sit on a child of the zombie.
			coll.GetComponentInParent<Zombie_Destroy>().Robot_health = 0;
		}        
		else if (coll.gameObject.tag == "Player"&& !coll.GetComponent<Health>().isSurviveMode) {

            coll.GetComponentInChildren<Camera>().GetComponent<Animation>().Play("Die");

            scitta2.SetActive(true);
            zombies.SetActive(true);

            Instantiate(musica);
            oggetti.SetActive (true);
		}
		
	}
	
}
