/*
 * On start it reads the player's ammo and health, saves them as "Munizioni" and "HPplayer", and
 * shows BottonNext. The int overload of CambiaScena then loads the chosen build index.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityStandardAssets.CrossPlatformInput;
using UnityEngine.SceneManagement;

public class targetNewScene : MonoBehaviour
    {

        private int _munizioni;
        private float _health;

        public GameObject BottonNext;
        // Use this for initialization
        void Start()
        {
            // Needs an object tagged "Player" that has a Gun on it or its children and a Health
            // component.
            _munizioni = GameObject.FindGameObjectWithTag("Player").GetComponentInChildren<Gun>().Munizioni;
            _health = GameObject.FindGameObjectWithTag("Player").GetComponent<Health>().player_health;
            CambiaScena();
        }

    public void CambiaScena()
    {
        PlayerPrefs.SetInt("Munizioni", _munizioni);
        PlayerPrefs.SetFloat("HPplayer", _health);
        BottonNext.SetActive(true);
    }
    /// <summary>
    /// Same name as the parameterless save method, but only this overload changes scene.
    /// </summary>
    public void CambiaScena(int scenaDaCaricare)
    {
        SceneManager.LoadScene(scenaDaCaricare);
    }
    }
