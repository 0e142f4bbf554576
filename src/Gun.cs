/*
 * Runs the player's pistol and rifle, picking the active weapon each frame from the "ArmaInUso"
 * preference, which the BulletsIcon method copies into the ArmaInUso field. Update refreshes
 * difficulty and the magnum flag, times the muzzle light, redraws the ammo icons and tints the
 * crosshair when a camera raycast lands on an interactive tag. SparaPistola fires a ray from
 * camera1 with random spread and acts on the hit collider by its tag: it damages zombies, triggers
 * barrels and collects pickups. Picking up rifle ammo, or firing the rifle while it is empty,
 * switches weapons only through the preference, so the change takes effect on the next Update.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;
using System.Collections.Generic;
public class Gun : MonoBehaviour {
	/// <summary>
	/// Upper bound for _rateofSpeed: calculateTimeout keeps adding frame time while _rateofSpeed is
	/// at or below this value, and each shot resets it to zero.
	/// </summary>
	public float RateOfSpeed = 0.5f;
	/// <summary>
	/// Seconds since the last shot, used for the muzzle light; it starts at 0.2 so the light is off
	/// until the first shot.
	/// </summary>
	private float timeout = 0.2f;
	/// <summary>
	/// Largest offset on x and y added to the forward vector before it is transformed, so 0.01
	/// tilts a ray by at most about 0.57 degrees on each axis.
	/// </summary>
	public float Accuracy = 0.01f;

	public Transform camera1;
	public Transform metalHit;
	public Transform MetalSparks;
	public Transform MuzzleFlash;

	/// <summary>
	/// Muzzle light: its range is set to 15 while timeout is below 0.1 and to 0 otherwise.
	/// </summary>
	public Light Light;

	/// <summary>
	/// Shared hit record: TrovaToccabili overwrites it every frame and SparaPistola overwrites it
	/// on each shot.
	/// </summary>
	private RaycastHit Hit;
	private float _rateofSpeed;

	/// <summary>
	/// Pistol rounds; the icons and reload button handle values 0 to 6, and firing or reloading
	/// keeps it in that range.
	/// </summary>
	public int Munizioni;
	/// <summary>
	/// Rifle rounds, 0 to 8; a pickup sets it to 8 and it also persists under "munizioniFucile".
	/// </summary>
	public int MunizioniFucile;

	public AudioClip ShootPistola;
	public AudioClip ShootMagnum;
	public AudioClip ShootFucile;
	public AudioClip Reloaded;

	/// <summary>
	/// Indexed directly as 0 to 5, and bulletsFucile as 0 to 7, so the inspector arrays need at
	/// least 6 and 8 entries.
	/// </summary>
	public Image[] bullets;
	public Image[] bulletsFucile;

	public GameObject ReloadButton;

	public AudioClip ReloadGun;
	public AudioClip magnumNoAmmo;
	public AudioClip ReloadMagnum;

	public AudioClip Medikit;
	public AudioClip ricaricafucile;
	public GameObject mirino;

   

    /// <summary>
    /// When true, Start skips loading Munizioni from preferences and keeps the inspector value.
    /// </summary>
    public bool isSurviveMode;

    public string difficoltà;

    /// <summary>
    /// 1 once the rifle has been found; rifle ammo pickups only refill and switch weapons when it
    /// is 1.
    /// </summary>
    public int fucileOttenuto;

    
    /// <summary>
    /// Either "pistola" or "fucile"; SparaPistola branches on this copy, not on the preference
    /// directly.
    /// </summary>
    public string ArmaInUso;
    
    /// <summary>
    /// 1 selects the magnum shot, empty and reload sounds instead of the pistol ones.
    /// </summary>
    private int _magnum;

	// Use this for initialization
	void Awake(){
        // Loaded in Awake so the rifle count is set before any Start runs; an absent key gives 0.
        MunizioniFucile = PlayerPrefs.GetInt("munizioniFucile");
	}

	void Start () {
        ArmaInUso = PlayerPrefs.GetString("ArmaInUso");
        fucileOttenuto = PlayerPrefs.GetInt("trovatoFucile");

        if (!isSurviveMode)
        {
            // Without a saved value the pistol starts full with 6 rounds.
            Munizioni = PlayerPrefs.GetInt("Munizioni", 6);
        }
        

        // Defaults to "facile"; only "difficile" changes behaviour, making headshots instantly
        // lethal.
        difficoltà = PlayerPrefs.GetString("difficoltà", "facile");
		_magnum = PlayerPrefs.GetInt("Magnum", 0);
	}

	void Update () {

        // Difficulty and the magnum flag are read again each frame so changes saved by other
        // scripts apply without reloading the scene.
        difficoltà = PlayerPrefs.GetString("difficoltà", "facile");
        calculateTimeout (); 

		BulletsIcon ();

		// Looked up by name every frame; if no active object is called "mirino" this is null and
		// TrovaToccabili does nothing.
		mirino = GameObject.Find ("mirino");
		TrovaToccabili ();

		_magnum = PlayerPrefs.GetInt ("Magnum", 0);
	}

	void calculateTimeout ()
	{	
		// _rateofSpeed climbs back from zero after a shot and stops once it passes RateOfSpeed.
		if (_rateofSpeed <= RateOfSpeed)
			_rateofSpeed += Time.deltaTime;
		
		// After a shot sets timeout to 0, at 60 frames per second (about 0.0167 s each) the light
		// stays lit for about 6 frames, until timeout reaches 0.1.
		if (timeout < 0.1f) {
			timeout += Time.deltaTime;
			Light.range = 15f;
		} else
			Light.range = 0f;
	}

	public void BulletsIcon(){

        // The field is re-synced from the preference here, which is how weapon switches made in
        // SparaPistola or by pickups take effect; the default is "pistola".
        ArmaInUso = PlayerPrefs.GetString("ArmaInUso", "pistola");

        // In rifle mode all six pistol icons and the reload button are hidden and only the rifle
        // row is drawn.
        if (ArmaInUso == "fucile")
        {
            bullets[0].enabled = false;
            bullets[1].enabled = false;
            bullets[2].enabled = false;
            bullets[3].enabled = false;
            bullets[4].enabled = false;
            bullets[5].enabled = false;
            ReloadButton.SetActive(false);

            // Each branch lights the first N icons for N rounds, e.g. 3 rounds enables entries 0
            // to 2; a count outside 0 to 8 matches no branch and leaves the icons as they were.
            if (MunizioniFucile == 8)
            {
                bulletsFucile[0].enabled = true;
                bulletsFucile[1].enabled = true;
                bulletsFucile[2].enabled = true;
                bulletsFucile[3].enabled = true;
                bulletsFucile[4].enabled = true;
                bulletsFucile[5].enabled = true;
                bulletsFucile[6].enabled = true;
                bulletsFucile[7].enabled = true;
            }
            if (MunizioniFucile == 7)
            {
                bulletsFucile[0].enabled = true;
                bulletsFucile[1].enabled = true;
                bulletsFucile[2].enabled = true;
                bulletsFucile[3].enabled = true;
                bulletsFucile[4].enabled = true;
                bulletsFucile[5].enabled = true;
                bulletsFucile[6].enabled = true;
                bulletsFucile[7].enabled = false;
            }
            if (MunizioniFucile == 6)
            {
                bulletsFucile[0].enabled = true;
                bulletsFucile[1].enabled = true;
                bulletsFucile[2].enabled = true;
                bulletsFucile[3].enabled = true;
                bulletsFucile[4].enabled = true;
                bulletsFucile[5].enabled = true;
                bulletsFucile[6].enabled = false;
                bulletsFucile[7].enabled = false;
            }
            if (MunizioniFucile == 5)
            {
                bulletsFucile[0].enabled = true;
                bulletsFucile[1].enabled = true;
                bulletsFucile[2].enabled = true;
                bulletsFucile[3].enabled = true;
                bulletsFucile[4].enabled = true;
                bulletsFucile[5].enabled = false;
                bulletsFucile[6].enabled = false;
                bulletsFucile[7].enabled = false;
            }
            if (MunizioniFucile == 4)
            {
                bulletsFucile[0].enabled = true;
                bulletsFucile[1].enabled = true;
                bulletsFucile[2].enabled = true;
                bulletsFucile[3].enabled = true;
                bulletsFucile[4].enabled = false;
                bulletsFucile[5].enabled = false;
                bulletsFucile[6].enabled = false;
                bulletsFucile[7].enabled = false;
            }
            if (MunizioniFucile == 3)
            {
                bulletsFucile[0].enabled = true;
                bulletsFucile[1].enabled = true;
                bulletsFucile[2].enabled = true;
                bulletsFucile[3].enabled = false;
                bulletsFucile[4].enabled = false;
                bulletsFucile[5].enabled = false;
                bulletsFucile[6].enabled = false;
                bulletsFucile[7].enabled = false;
            }
            if (MunizioniFucile == 2)
            {
                bulletsFucile[0].enabled = true;
                bulletsFucile[1].enabled = true;
                bulletsFucile[2].enabled = false;
                bulletsFucile[3].enabled = false;
                bulletsFucile[4].enabled = false;
                bulletsFucile[5].enabled = false;
                bulletsFucile[6].enabled = false;
                bulletsFucile[7].enabled = false;
            }
            if (MunizioniFucile == 1)
            {
                bulletsFucile[0].enabled = true;
                bulletsFucile[1].enabled = false;
                bulletsFucile[2].enabled = false;
                bulletsFucile[3].enabled = false;
                bulletsFucile[4].enabled = false;
                bulletsFucile[5].enabled = false;
                bulletsFucile[6].enabled = false;
                bulletsFucile[7].enabled = false;
            }
            if (MunizioniFucile == 0)
            {
                bulletsFucile[0].enabled = false;
                bulletsFucile[1].enabled = false;
                bulletsFucile[2].enabled = false;
                bulletsFucile[3].enabled = false;
                bulletsFucile[4].enabled = false;
                bulletsFucile[5].enabled = false;
                bulletsFucile[6].enabled = false;
                bulletsFucile[7].enabled = false;
            }
            
        }
        else if (ArmaInUso == "pistola")
        {
            // The reload button appears only when the pistol is completely empty.
            if (Munizioni == 0)
            {
                ReloadButton.SetActive(true);
            }
            else
            {
                ReloadButton.SetActive(false);
            }


            // Same pattern for the pistol: N rounds lights icons 0 to N-1, and counts outside 0 to
            // 6 leave them unchanged.
            if (Munizioni == 6)
            {
                bullets[0].enabled = true;
                bullets[1].enabled = true;
                bullets[2].enabled = true;
                bullets[3].enabled = true;
                bullets[4].enabled = true;
                bullets[5].enabled = true;
            }
            if (Munizioni == 5)
            {
                bullets[0].enabled = true;
                bullets[1].enabled = true;
                bullets[2].enabled = true;
                bullets[3].enabled = true;
                bullets[4].enabled = true;
                bullets[5].enabled = false;
            }
            if (Munizioni == 4)
            {
                bullets[0].enabled = true;
                bullets[1].enabled = true;
                bullets[2].enabled = true;
                bullets[3].enabled = true;
                bullets[4].enabled = false;
                bullets[5].enabled = false;
            }
            if (Munizioni == 3)
            {
                bullets[0].enabled = true;
                bullets[1].enabled = true;
                bullets[2].enabled = true;
                bullets[3].enabled = false;
                bullets[4].enabled = false;
                bullets[5].enabled = false;
            }
            if (Munizioni == 2)
            {
                bullets[0].enabled = true;
                bullets[1].enabled = true;
                bullets[2].enabled = false;
                bullets[3].enabled = false;
                bullets[4].enabled = false;
                bullets[5].enabled = false;
            }
            if (Munizioni == 1)
            {
                bullets[0].enabled = true;
                bullets[1].enabled = false;
                bullets[2].enabled = false;
                bullets[3].enabled = false;
                bullets[4].enabled = false;
                bullets[5].enabled = false;
            }
            if (Munizioni == 0)
            {
                bullets[0].enabled = false;
                bullets[1].enabled = false;
                bullets[2].enabled = false;
                bullets[3].enabled = false;
                bullets[4].enabled = false;
                bullets[5].enabled = false;
            }
        }
	}


	public void SparaPistola () {
		// Firing is ignored once the Health on this object or a parent reaches 0.
		if (GetComponentInParent<Health>().player_health > 0) {
            if (ArmaInUso == "pistola")
            {
                if (Munizioni > 0)
                {
                    // Resetting timeout turns the muzzle light on for the next tenth of a second
                    // through calculateTimeout.
                    timeout = 0.0f;

                    //PlaySound

                    if (_magnum == 1)
                    {
                        GetComponent<AudioSource>().PlayOneShot(ShootMagnum);
                    }
                    else
                    {
                        GetComponent<AudioSource>().PlayOneShot(ShootPistola);
                    }

                    // The random x and y offsets are applied in camera space, so spread is
                    // relative to where the camera faces.
                    Vector3 direction = camera1.TransformDirection(Vector3.forward + new Vector3(Random.Range(-Accuracy, Accuracy), Random.Range(-Accuracy, Accuracy), 0));

                    // The round is spent before the raycast, so a miss still costs ammo.
                    Munizioni--;
                    _rateofSpeed = 0.0f;


                    StartCoroutine(timeoutMuzzle());

                    // Range is 10000 units; with no hit, only the sound, ammo and light change.
                    if (Physics.Raycast(camera1.position, direction, out Hit, 10000f))
                    {

                        // Tags are tested in separate ifs, and each zombie part loses the
                        // gun_damage value held by its own Zombie_Destroy parent.
                        if (Hit.collider.CompareTag("Zombie"))
                        {
                            Hit.collider.GetComponentInParent<Zombie_Destroy>().Robot_health -= Hit.collider.GetComponentInParent<Zombie_Destroy>().gun_damage;
                            Hit.collider.GetComponentInParent<Zombie_Destroy>().HitZombieCorpo();
                        }

                        if (Hit.collider.CompareTag("ZombieGambaSX"))
                        {
                            Hit.collider.GetComponentInParent<Zombie_Destroy>().Robot_health -= Hit.collider.GetComponentInParent<Zombie_Destroy>().gun_damage;
                            Hit.collider.GetComponentInParent<Zombie_Destroy>().HitZombieGambaSX();
                        }
                        if (Hit.collider.CompareTag("ZombieGambaDX"))
                        {
                            Hit.collider.GetComponentInParent<Zombie_Destroy>().Robot_health -= Hit.collider.GetComponentInParent<Zombie_Destroy>().gun_damage;
                            Hit.collider.GetComponentInParent<Zombie_Destroy>().HitZombieGambaDX();
                        }

                        if (Hit.collider.CompareTag("ZombieHead"))
                        {

                            // On "difficile" a headshot sets health straight to 0; on other
                            // difficulties it subtracts gun_damage_Headshot.
                            if(difficoltà == "difficile")
                            {
                                Hit.collider.GetComponentInParent<Zombie_Destroy>().Robot_health = 0;
                                Hit.collider.GetComponentInParent<Zombie_Destroy>().HitZombieHead();
                            }
                            else
                            {
                                Hit.collider.GetComponentInParent<Zombie_Destroy>().Robot_health -= Hit.collider.GetComponentInParent<Zombie_Destroy>().gun_damage_Headshot;
                                Hit.collider.GetComponentInParent<Zombie_Destroy>().HitZombieHead();
                            }
                        }

                        if (Hit.collider.CompareTag("barile"))
                        {
                            // Shooting a barrel calls its explosion and then its self-destruction
                            // on the hit collider's esplosione component.
                            Hit.collider.GetComponent<esplosione>().espl();
                            Hit.collider.GetComponent<esplosione>().autoDistruzione();
                        }

                        // A pistol hit on a medikit adds 50 health, e.g. 180 becomes 230 and is
                        // then cut to 200 by Health.Update, and the kit is destroyed.
                        if (Hit.collider.CompareTag("medikit"))
                        {
                            GameObject player = GameObject.FindGameObjectWithTag("Player");
                            player.GetComponent<Health>().player_health += 50;
                            GetComponent<AudioSource>().PlayOneShot(Medikit);

                            Destroy(Hit.collider.gameObject);
                        }
                        // Rifle ammo is collected only by shooting it with the pistol. When the
                        // rifle has been found it refills to 8 and switches the saved weapon; the
                        // pickup is destroyed either way.
                        if (Hit.collider.CompareTag("ammoFucile"))
                        {
                            if (fucileOttenuto == 1)
                            {
                                GetComponent<AudioSource>().PlayOneShot(ricaricafucile);
                                PlayerPrefs.SetInt("munizioniFucile", 8);
                                MunizioniFucile = PlayerPrefs.GetInt("munizioniFucile");

                                PlayerPrefs.SetString("ArmaInUso", "fucile");
                            }


                            Destroy(Hit.collider.gameObject);
                        }

                        // Rotates the prefab's up axis onto the surface normal so impact effects
                        // lie flat on the hit surface.
                        Quaternion rotatione = Quaternion.FromToRotation(Vector3.up, Hit.normal);


                        // Physics bodies are pushed at the hit point with a force of 800 along the
                        // shot direction.
                        if (Hit.transform.GetComponent<Rigidbody>())
                        {
                            Hit.transform.GetComponent<Rigidbody>().AddForceAtPosition(direction * 800, Hit.point);
                        }



                        // Metal effects spawn only when the hit collider's physics material has a
                        // static friction of exactly 0.2.
                        if (Hit.collider.material.staticFriction == 0.2f)
                        {
                            // The decal sits 0.001 off the surface and is parented to the hit
                            // object so it moves with it; sparks sit at 0.01 and stay unparented.
                            Transform impactGimmick = Transform.Instantiate(metalHit, Hit.point + Hit.normal * 0.001f, rotatione);
                            impactGimmick.parent = Hit.transform;
                            Transform.Instantiate(MetalSparks, Hit.point + Hit.normal * 0.01f, rotatione);
                        }

                    }
                }
                else
                {
                    // With an empty pistol a shot only plays a click sound; refilling needs
                    // RicaricaPistola.
                    if (_magnum == 1)
                    {
                        GetComponent<AudioSource>().PlayOneShot(magnumNoAmmo);
                    }
                    else
                    {
                        GetComponent<AudioSource>().PlayOneShot(ReloadGun);
                    }
                }
            }
                //_______________________________FUCILE_____________________________
            if (ArmaInUso == "fucile")
            {
                // The weapon field changes only in Start and BulletsIcon, so one call runs at most
                // one of the two weapon branches even though they are separate ifs.
                if (MunizioniFucile > 0)
                {
                    timeout = 0.0f;

                    //PlaySound

                        GetComponent<AudioSource>().PlayOneShot(ShootFucile);
                    

                    // Uses the same random spread as the pistol.
                    Vector3 direction = camera1.TransformDirection(Vector3.forward + new Vector3(Random.Range(-Accuracy, Accuracy), Random.Range(-Accuracy, Accuracy), 0));

                    // The ammo count is decremented before the raycast so a miss is also spent,
                    // and the icons update on the next BulletsIcon.
                    MunizioniFucile--;
                    _rateofSpeed = 0.0f;


                    StartCoroutine(timeoutMuzzle());

                    if (Physics.Raycast(camera1.position, direction, out Hit, 10000f))
                    {

                        if (Hit.collider.CompareTag("Zombie"))
                        {
                            // The rifle adds 4 to the target's gun_damage on body and leg hits,
                            // e.g. gun_damage 10 removes 14 health.
                            Hit.collider.GetComponentInParent<Zombie_Destroy>().Robot_health -= Hit.collider.GetComponentInParent<Zombie_Destroy>().gun_damage + 4;
                            Hit.collider.GetComponentInParent<Zombie_Destroy>().HitZombieCorpo();
                        }

                        if (Hit.collider.CompareTag("ZombieGambaSX"))
                        {
                            Hit.collider.GetComponentInParent<Zombie_Destroy>().Robot_health -= Hit.collider.GetComponentInParent<Zombie_Destroy>().gun_damage + 4;
                            Hit.collider.GetComponentInParent<Zombie_Destroy>().HitZombieGambaSX();
                        }
                        if (Hit.collider.CompareTag("ZombieGambaDX"))
                        {
                            Hit.collider.GetComponentInParent<Zombie_Destroy>().Robot_health -= Hit.collider.GetComponentInParent<Zombie_Destroy>().gun_damage + 4;
                            Hit.collider.GetComponentInParent<Zombie_Destroy>().HitZombieGambaDX();
                        }
                        if (Hit.collider.CompareTag("ZombieHead"))
                        {
                            if (difficoltà == "difficile")
                            {
                                Hit.collider.GetComponentInParent<Zombie_Destroy>().Robot_health = 0;
                                Hit.collider.GetComponentInParent<Zombie_Destroy>().HitZombieHead();
                            }
                            else
                            {
                                // Outside "difficile", a rifle headshot removes
                                // gun_damage_Headshot plus 20.
                                Hit.collider.GetComponentInParent<Zombie_Destroy>().Robot_health -= Hit.collider.GetComponentInParent<Zombie_Destroy>().gun_damage_Headshot + 20;
                                Hit.collider.GetComponentInParent<Zombie_Destroy>().HitZombieHead();
                            }
                        }

                        if (Hit.collider.CompareTag("barile"))
                        {
                            Hit.collider.GetComponent<esplosione>().espl();
                            Hit.collider.GetComponent<esplosione>().autoDistruzione();
                        }

                        if (Hit.collider.CompareTag("medikit"))
                        {
                            GameObject player = GameObject.FindGameObjectWithTag("Player");
                            // Unlike the pistol, a rifle hit on a medikit raises health to 100;
                            // health already above that is kept.
                            player.GetComponent<Health>().player_health = Mathf.Max(player.GetComponent<Health>().player_health, 100);
                            GetComponent<AudioSource>().PlayOneShot(Medikit);

                            Destroy(Hit.collider.gameObject);
                        }

                        Quaternion rotatione = Quaternion.FromToRotation(Vector3.up, Hit.normal);


                        if (Hit.transform.GetComponent<Rigidbody>())
                        {
                            Hit.transform.GetComponent<Rigidbody>().AddForceAtPosition(direction * 800, Hit.point);
                        }



                        // Same metal-effect rule as the pistol: static friction equal to 0.2
                        // spawns the decal and sparks.
                        if (Hit.collider.material.staticFriction == 0.2f)
                        {
                            Transform impactGimmick = Transform.Instantiate(metalHit, Hit.point + Hit.normal * 0.001f, rotatione);
                            impactGimmick.parent = Hit.transform;
                            Transform.Instantiate(MetalSparks, Hit.point + Hit.normal * 0.01f, rotatione);
                        }

                    }
                }
                else
                {
                    // Firing an empty rifle fires nothing; it saves "pistola" as the weapon and
                    // refills the pistol to 6 rounds.
                    PlayerPrefs.SetString("ArmaInUso", "pistola");
                    Munizioni = 6;
                }
            }
		}
	}

	IEnumerator timeoutMuzzle(){
		yield return new WaitForSeconds (0.1f);
	}

	/// <summary>
	/// Refills the pistol to 6 whatever its current count, and only while the pistol is the active
	/// weapon.
	/// </summary>
	public void RicaricaPistola(){

        if (ArmaInUso == "pistola")
        {
            if (_magnum == 1)
            {
                GetComponent<AudioSource>().PlayOneShot(ReloadMagnum);
            }
            else
            {
                GetComponent<AudioSource>().PlayOneShot(Reloaded);
            }

		    Munizioni = 6;
        }
        
	}

	public void TrovaToccabili(){
		
		// The crosshair is reset to white first, so a raycast that hits nothing leaves it white.
		if (mirino != null) {
			mirino.GetComponent<Image>().color = Color.white;

			// The random spread is also used here, so near an object's edge the tint can flicker
			// between frames.
			Vector3 direction = camera1.TransformDirection(Vector3.forward + new Vector3(Random.Range(-Accuracy, Accuracy), Random.Range(-Accuracy, Accuracy), 0));
			
			if (Physics.Raycast(camera1.position, direction, out Hit, 10000f))
			{
				// Red means the ray is on something a shot would affect: any zombie part, a pickup
				// or a barrel.
				if (Hit.collider.CompareTag("Zombie") || Hit.collider.CompareTag("ZombieGambaSX") || Hit.collider.CompareTag("ZombieGambaDX") || Hit.collider.CompareTag("ZombieHead") || Hit.collider.CompareTag("ammoFucile") || Hit.collider.CompareTag("medikit") || Hit.collider.CompareTag("barile")) {
					mirino.GetComponent<Image>().color = Color.red;
				}
				else
					mirino.GetComponent<Image>().color = Color.white;
			}
		}
	}
}
