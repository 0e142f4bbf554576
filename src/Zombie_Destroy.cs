/*
 * Tracks a zombie's health and the damage the player's gun deals to it, using the difficulty and
 * weapon stored in PlayerPrefs. Start scales health once, and Update recomputes damage every
 * frame. When health drops to zero or below, Update hides the scratch image of the zombie's
 * Zombie_atk, updates the kill and score counters, destroys the zombie and spawns a ragdoll in the
 * same pose. The Hit methods flash a hit marker for each body part for 0.2 s.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using UnityEngine.UI;

public class Zombie_Destroy : MonoBehaviour {

	public int gun_damage;
	public int gun_damage_Headshot;
	public int explosion_damage;
    public GameObject hitHead;
    public GameObject hitCorpo;
    public GameObject hitGambaSX;
    public GameObject hitGambaDX;
    public Transform ragdoll;
    public string difficoltà;
    public string ArmaInUso;

    private int score;

    public bool isSurvivorMode;
	
	/// <summary>
	/// Base value of 100 becomes 200 on "normale" and 300 on "difficile" in Start.
	/// </summary>
	public float Robot_health = 100f;

    /// <summary>
    /// Each call shows the marker and starts its own 0.2 s timer, so a hit that follows within 0.2
    /// s can be hidden by the earlier timer.
    /// </summary>
    public void HitZombieHead()
    {
       hitHead.SetActive(true);
        StartCoroutine(HitOff());
    }

    IEnumerator HitOff()
    {
        yield return new WaitForSeconds(0.2f);
        hitHead.SetActive(false);
    }

    public void HitZombieCorpo()
    {
        hitCorpo.SetActive(true);
        StartCoroutine(HitOffCorpo());
    }

    IEnumerator HitOffCorpo()
    {
        yield return new WaitForSeconds(0.2f);
        hitCorpo.SetActive(false);
    }

    public void HitZombieGambaSX()
    {
        hitGambaSX.SetActive(true);
        StartCoroutine(HitOffGambaSX());
    }

    IEnumerator HitOffGambaSX()
    {
        yield return new WaitForSeconds(0.2f);
        hitGambaSX.SetActive(false);
    }

    public void HitZombieGambaDX()
    {
        hitGambaDX.SetActive(true);
        StartCoroutine(HitOffGambaDX());
    }

    IEnumerator HitOffGambaDX()
    {
        yield return new WaitForSeconds(0.2f);
        hitGambaDX.SetActive(false);
    }

    void Awake() {
		int magnumInUse = PlayerPrefs.GetInt("Magnum", 0);
		if(magnumInUse == 1){
			gun_damage = 100;
			gun_damage_Headshot = 100;
		}
    }

	// Use this for initialization
	void Start () {
        difficoltà = PlayerPrefs.GetString("difficoltà", "facile");
        ArmaInUso = PlayerPrefs.GetString("ArmaInUso", "pistola");
        if (difficoltà == "normale")
        {
            // Adding the value to itself doubles it, so 100 becomes 200.
            Robot_health = Robot_health + Robot_health;
            gun_damage_Headshot = gun_damage_Headshot + gun_damage_Headshot;
        }

        if (difficoltà == "difficile")
        {
            // Adding twice the value triples it, so 100 becomes 300.
            Robot_health = Robot_health + (Robot_health*2);
        }
    }

	void Update() {
		// Update sets both damage values each frame. A magnum gives 100/100, otherwise 1/5. A
		// "fucile" gives 5/20 and wins over the magnum; "normale" doubles the headshot.
		int magnumInUse = PlayerPrefs.GetInt("Magnum", 0);
		if(magnumInUse == 1){
			gun_damage = 100;
			gun_damage_Headshot = 100;
		}
		else {
			gun_damage = 1;
			gun_damage_Headshot = 5;
		}

        ArmaInUso = PlayerPrefs.GetString("ArmaInUso", "pistola");
        if (ArmaInUso == "fucile")
        {
            gun_damage = 5;
            gun_damage_Headshot = 20;
        }
        // "normale" doubles the headshot damage set above, as Start does.
        if (difficoltà == "normale")
        {
            gun_damage_Headshot = gun_damage_Headshot + gun_damage_Headshot;
        }

        // killaZombo sets health to exactly 0, so this check is also how a forced kill is handled.
        if (Robot_health <= 0) {

            // Graffio is a shared screen image that Zombie_atk finds by tag, so it is switched off
            // here so it is not left showing after this zombie is gone.
            if (gameObject.GetComponent<Zombie_atk>().Graffio.enabled){
                gameObject.GetComponent<Zombie_atk>().Graffio.enabled = false;
            }

            if (isSurvivorMode)
            {
                PlayerPrefs.SetInt("zombieUccisi", PlayerPrefs.GetInt("zombieUccisi") +1);
            }
            // Unity destroys the object at the end of the frame, so the ragdoll and score lines
            // below still run on this call.
            Destroy(gameObject);
            if (ragdoll)
            {
                // The ragdoll takes the root pose, and CopyTransformsRecurse then copies each
                // matching bone so the body lands in the zombie's last pose.
                Transform ragdollCopy = Instantiate(ragdoll, transform.position, transform.rotation);
                CopyTransformsRecurse(transform, ragdollCopy);
            }
			// A missing "Score" key reads as 0, so the first kill stores 1.
			score = PlayerPrefs.GetInt("Score");
			score = score+1;
			PlayerPrefs.SetInt("Score", score);
		}
	}
		
		/// <summary>
		/// Copies position and rotation from src to dst, then walks dst's children. Each child is
		/// matched to a direct child of src with the same name. Children with no match keep their
		/// own pose, and so do all their descendants.
		/// </summary>
		static void CopyTransformsRecurse (Transform src, Transform dst) {
			dst.position = src.position;
			dst.rotation = src.rotation;
			foreach (Transform child in dst) {
				// Match the transform with the same name
				Transform curSrc = src.Find(child.name);
				if (curSrc) CopyTransformsRecurse(curSrc, child);
			}
		}
			
    public void ShottaZombo()
    {
        GetComponent<Zombie_atk>().enabled = false;
    }

    /// <summary>
    /// Health is only checked in Update, so the kill takes effect on the next frame.
    /// </summary>
    public void killaZombo() {
		Robot_health = 0;
	}
			
}
