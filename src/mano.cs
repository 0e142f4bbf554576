/*
 * Handles looking at and using objects through a crosshair image. Every frame it finds the object
 * named "lente", casts a ray from camera1 with a small random spread, and turns the crosshair red
 * when the ray hits an interactive tag. UsaMano casts the same kind of ray and acts on the hit
 * tag: it heals the player, picks up weapons, opens info panels or loads a scene. calculateTimeout
 * advances the _rateofSpeed and timeout counters, and both ray methods reset them to 0.
 */
using UnityEngine;
using UnityStandardAssets.CrossPlatformInput;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

public class mano : MonoBehaviour
{
    public Transform camera1; 
    /// <summary>
    /// Shared by both ray methods; each cast overwrites it.
    /// </summary>
    RaycastHit Hit;

    private float _rateofSpeed = 0f;
    /// <summary>
    /// _rateofSpeed keeps growing while at or below this value, so it stops just above 0.5 by
    /// default.
    /// </summary>
    public float RateOfSpeed = 0.5f;
    private float timeout = 0.2f;
    /// <summary>
    /// Half-width of the random offset added to the forward x and y; 0.01 gives a spread of about
    /// ±0.57 degrees.
    /// </summary>
    public float Accuracy = 0.01f;

    public AudioClip Medikit;

    /// <summary>
    /// Panels that UsaMano switches on, one per tag it handles.
    /// </summary>
    public GameObject preTut;
    public GameObject autorottaPanel;
    public GameObject cruscottoPanel;
    public GameObject parasolePanel;
    public GameObject volantePanel;

    /// <summary>
    /// Replaced by name every frame in Update. When no active object has that name it becomes null,
    /// and TrovaToccabili does nothing.
    /// </summary>
    public GameObject lente;

    public GameObject sbirroPanel;
    public GameObject femminaMortaPanel;

    public GameObject mortachiavePanel;
    public GameObject portabarPanel;
    public GameObject nientechiavePanel;
    
    public GameObject fucilePanel;
    // Use this for initialization
    void Start () {
	}

    // Update is called once per frame
    void Update()
    {

        calculateTimeout();
        lente = GameObject.Find("lente");
        TrovaToccabili();
    }

    public void TrovaToccabili()
    {
        if (lente)
        {
            // Set to white first so the crosshair stays white when the ray hits nothing; the inner
            // else only covers hits on other tags.
            lente.GetComponent<Image>().color = Color.white;

            timeout = 0f;
            // With Accuracy 0.01, the x and y offsets each fall between -0.01 and 0.01.
            var spreadVariation = new Vector3(Random.Range(-Accuracy, Accuracy), Random.Range(-Accuracy, Accuracy), 0f);
            // TransformDirection turns the camera-local direction into world space, so the spread
            // follows the camera's rotation.
            var fwd = camera1.TransformDirection(Vector3.forward + spreadVariation);
            _rateofSpeed = 0;

            // 10000 is the ray length; anything farther counts as no hit.
            if (Physics.Raycast(camera1.position, fwd, out Hit, 10000))
            {
                // These 13 tags match the ones UsaMano handles; keep both lists the same so the
                // red crosshair marks exactly the usable objects.
                if
                (
                Hit.collider.CompareTag("medikit") ||
                Hit.collider.CompareTag("beretta") ||
                Hit.collider.CompareTag("autorotta") ||
                Hit.collider.CompareTag("automobile") ||
                Hit.collider.CompareTag("cruscotto") ||
                Hit.collider.CompareTag("parasole") ||
                Hit.collider.CompareTag("sbirroMorto") || 
                Hit.collider.CompareTag("femminaMorta") ||
                Hit.collider.CompareTag("portabar") ||
                Hit.collider.CompareTag("nientechiave") ||
                Hit.collider.CompareTag("mortachiave") ||
                Hit.collider.CompareTag("fucile") ||
                Hit.collider.CompareTag("volante")
                )
                {
                    lente.GetComponent<Image>().color = Color.red;
                }

                else
                {
                    lente.GetComponent<Image>().color = Color.white;
                }

            }
        }

    }

    void calculateTimeout()
    {
        // Counting stops on the first frame it passes RateOfSpeed. For example, at 60 fps 0.49
        // becomes about 0.507 and then stays.
        if (_rateofSpeed <= RateOfSpeed)
        {
            _rateofSpeed += Time.deltaTime;
        }
        // timeout likewise climbs to just past 0.1 and then stops.
        if (timeout < 0.1f)
        {
            timeout += Time.deltaTime;
        }
    }

    /// <summary>
    /// Acts on the object under the crosshair. A GameObject has one tag, so at most one of the
    /// following branches runs for a hit.
    /// </summary>
    public void UsaMano()
    {
            timeout = 0f;
            var spreadVariation = new Vector3(Random.Range(-Accuracy, Accuracy), Random.Range(-Accuracy, Accuracy), 0f);
            var fwd = camera1.TransformDirection(Vector3.forward + spreadVariation);
            _rateofSpeed = 0;

            if (Physics.Raycast(camera1.position, fwd, out Hit, 10000))
            {

            //MEDIKIT

                if (Hit.collider.CompareTag("medikit"))
                {
                    GameObject player = GameObject.FindGameObjectWithTag("Player");
                    // Adds 50 with no upper limit here. Needs an object tagged "Player" that has a
                    // Health component.
                    player.GetComponent<Health>().player_health += 50;
                    // Uses the same Medikit clip as the beretta pickup below.
                    GetComponent<AudioSource>().PlayOneShot(Medikit);
                    Destroy(Hit.collider.gameObject);
                }

                if (Hit.collider.CompareTag("beretta"))
                {
                    GetComponent<AudioSource>().PlayOneShot(Medikit);
                    Destroy(Hit.collider.gameObject);
                    preTut.SetActive(true);
                }

                if (Hit.collider.CompareTag("fucile"))
                {
                    fucilePanel.SetActive(true);
                    // Saves that the shotgun was found, sets its ammo to 8 and makes it the weapon
                    // in use. ombrefucile, ombrePistola and pistolaAttiva read that weapon every
                    // frame.
                    PlayerPrefs.SetInt("trovatoFucile", 1);
                    PlayerPrefs.SetInt("munizioniFucile", 8);
                    PlayerPrefs.SetString("ArmaInUso", "fucile");
                    Destroy(Hit.collider.gameObject);
                }

                if (Hit.collider.CompareTag("autorotta"))
                {
                    autorottaPanel.SetActive(true);
                }

                if (Hit.collider.CompareTag("sbirroMorto"))
                {
                    if (!sbirroPanel.activeSelf)
                    {
                        sbirroPanel.SetActive(true);
                    }
                }

                if (Hit.collider.CompareTag("femminaMorta"))
                {
                    if(!femminaMortaPanel.activeSelf)
                    {
                        femminaMortaPanel.SetActive(true);
                    }
                }

                if (Hit.collider.CompareTag("automobile"))
                {
                    // Loads build index 12 at once.
                    SceneManager.LoadScene(12);
                }

                if (Hit.collider.CompareTag("cruscotto"))
                {
                    cruscottoPanel.SetActive(true);
                }

                if (Hit.collider.CompareTag("parasole"))
                {
                    parasolePanel.SetActive(true);
                }

                if (Hit.collider.CompareTag("volante"))
                {
                    volantePanel.SetActive(true);
                }

                if (Hit.collider.CompareTag("portabar"))
                {
                    // These three panel fields are null-checked, so the branches do nothing when a
                    // panel is unassigned.
                    if (portabarPanel)
                    {
                        portabarPanel.SetActive(true);
                    }
                }

                if (Hit.collider.CompareTag("nientechiave"))
                {
                    if (nientechiavePanel)
                    {
                        nientechiavePanel.SetActive(true);
                    }
                }

                if (Hit.collider.CompareTag("mortachiave"))
                {
                    if (mortachiavePanel)
                    {
                        mortachiavePanel.SetActive(true);
                    }
                }
            }
        }
}
