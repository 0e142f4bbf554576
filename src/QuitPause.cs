/*
 * Shows the quit/pause panel when Escape is held or bottonePausa is pressed. Inside a stage
 * (inStage) it also freezes the game by setting Time.timeScale to 0, and PauseEnd sets it back to
 * 1. Quitting and restarting save the pistol as the weapon in use, and restarting also saves
 * health as 50 before reloading the active scene.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public class QuitPause : MonoBehaviour
{

    public bool inStage;
    public GameObject QuitPausePanel;
	// Use this for initialization
	void Start ()
    {
        QuitPausePanel.SetActive(false);
    }

	// Update is called once per frame
	void Update ()
    {
        // GetKey is true on every frame the key is held, so these calls repeat while Escape stays
        // down.
        if (Input.GetKey(KeyCode.Escape))
        {
            QuitPausePanel.SetActive(true);

        }

        if (inStage)
        {
            if (Input.GetKey(KeyCode.Escape))
            {
                PauseGame();
                QuitPausePanel.SetActive(true);
            }
        }

    }

    public void bottonePausa()
    {
        if (inStage)
        {
           
                    PauseGame();
                    QuitPausePanel.SetActive(true);
            
        }
    }

    public void chiudiGame()
    {
        PlayerPrefs.SetString("ArmaInUso", "pistola");
        Application.Quit();
    }

    public void PauseGame()
    {
        Time.timeScale = 0;
    }

    public void PauseEnd()
    {
        Time.timeScale = 1;
    }

    public void RestartGame()
    {
        PlayerPrefs.SetString("ArmaInUso", "pistola");
        PlayerPrefs.SetFloat("HPplayer", 50f);
        SceneManager.LoadScene(SceneManager.GetActiveScene().name);
    }

    public void LoadMenu()
    {
        // Loads build index 0.
        SceneManager.LoadScene(0);
    }

}
