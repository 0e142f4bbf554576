/*
 * Makes a zombie attack the player once it is within 3.8 units. Danno counts down a cooldown on
 * each frame in range. When the cooldown ends, a chain of coroutines shows a scratch image, spawns
 * a red overlay, plays a sound and shakes the camera, then subtracts damage from the player's
 * Health. Damage and the first delay depend on the difficulty stored in PlayerPrefs.
 */
using System.Collections;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.Audio;


public class Zombie_atk : MonoBehaviour  {

    private GameObject Player;
    public float distanza;
    public string difficoltà;

    public Image Graffio;
    public GameObject sfondoRosso;
    private Camera _camera;
    public AudioClip audioDannoSubito;
    public GameObject audioCristiano;

    public bool GraffioDX;
    public bool GraffioSX;
    public bool GraffioCX;
 

    public float danno = 1;
    /// <summary>
    /// timer is the cooldown set after each attack, while cnt is the time left. Start sets cnt to
    /// 0.5 s, so the first attack comes soon after the player is reached.
    /// </summary>
    public float timer = 5.0f;
    public float cnt = 5.0f;

    // Use this for initialization
    void Start () {
        difficoltà = PlayerPrefs.GetString("difficoltà", "facile");
        if (difficoltà == "normale")
        {
            // With the default danno of 1, "normale" gives 6 and "difficile" gives 11.
            danno = danno + 5;
        }
        if (difficoltà == "difficile")
        {
            danno = danno + 10;
        }

        cnt = 0.5f;

        _camera = GameObject.FindGameObjectWithTag("MainCamera").GetComponent<Camera>();

        // If more than one flag is set, the last lookup wins, so SX takes priority over DX and DX
        // over CX.
        if (GraffioCX)
        {
            Graffio = GameObject.FindGameObjectWithTag("GraffioCx").GetComponent<Image>();
        }
        if (GraffioDX)
        {
            Graffio = GameObject.FindGameObjectWithTag("GraffioDx").GetComponent<Image>();
        }
        if (GraffioSX)
        {
            Graffio = GameObject.FindGameObjectWithTag("GraffioSx").GetComponent<Image>();
        }
    }

    void Update()
    {
        // These objects are looked up again each frame, so they are found even if they appear or
        // are replaced after Start.
        audioCristiano = GameObject.Find("dannoCristiano");

        if (GraffioCX)
        {
            Graffio = GameObject.FindGameObjectWithTag("GraffioCx").GetComponent<Image>();
        }
        if (GraffioDX)
        {
            Graffio = GameObject.FindGameObjectWithTag("GraffioDx").GetComponent<Image>();
        }
        if (GraffioSX)
        {
            Graffio = GameObject.FindGameObjectWithTag("GraffioSx").GetComponent<Image>();
        }

        Player = GameObject.FindGameObjectWithTag("Player");

        if (Player)
        {
            distanza = Vector3.Distance(transform.position, Player.transform.position);
            // Attacks only count down while in range, and the remaining cnt is kept when the
            // player steps away.
            if(distanza <= 3.8)
            {
                Danno();
            }
        }
    }

    public void Danno()
    { 
        gameObject.GetComponentInChildren<controllerzombie>()._attaccoIdle = true;
        gameObject.GetComponentInChildren<controllerzombie>()._move = false;
        // Example: with cnt at 0.5 and 60 fps, about 30 in-range frames pass before the attack
        // fires.
        cnt -= 1 * Time.deltaTime;
        if (cnt <= 0f)
        {
            // The attack lands about 0.95 s later: 0.7 s in scalaDanno plus 0.25 s in
            // spegniGraffio.
            StartCoroutine(scalaDanno());
            cnt = timer;
        }
    }
    IEnumerator scalaDanno()
    {
        // Health is checked before the 0.7 s wait, so damage can still apply if the player reaches
        // zero during that wait.
        if (Player.GetComponent<Health>().player_health > 0)
        {
            yield return new WaitForSeconds(0.7f);
            Graffio.enabled = true;
            Instantiate(sfondoRosso);
            gameObject.GetComponent<AudioSource>().PlayOneShot(audioDannoSubito);
            ShakeCamera();
            StartCoroutine(spegniGraffio());
        }

    }

    IEnumerator spegniGraffio()
    {
        yield return new WaitForSeconds(0.25f);
        // Damage is applied only after the scratch has been shown for 0.25 s.
        Player.GetComponent<Health>().player_health -= danno;
        audioCristiano.GetComponent<DanniCristiano>().PlayDannoRandom();
        Graffio.enabled = false;
    }

    private void ShakeCamera()
    {
        // The shake moves the camera +0.1, -0.1, +0.1, -0.1 on y, 0.1 s apart, so its net offset
        // is zero after 0.3 s.
        _camera.transform.position = new Vector3(_camera.transform.position.x, _camera.transform.position.y + 0.1f, _camera.transform.position.z);
        StartCoroutine(shakeA());

    }

    IEnumerator shakeA()
    {
        yield return new WaitForSeconds(0.1f);
        _camera.transform.position = new Vector3(_camera.transform.position.x, _camera.transform.position.y - 0.1f, _camera.transform.position.z);
        StartCoroutine(shakeB());
    }

    IEnumerator shakeB()
    {
        yield return new WaitForSeconds(0.1f);
        _camera.transform.position = new Vector3(_camera.transform.position.x, _camera.transform.position.y + 0.1f, _camera.transform.position.z);
        StartCoroutine(shakeC());
    }

    IEnumerator shakeC()
    {
        yield return new WaitForSeconds(0.1f);
        _camera.transform.position = new Vector3(_camera.transform.position.x, _camera.transform.position.y - 0.1f, _camera.transform.position.z);

    }




 }
