/*
 * Offers restart, menu and continue actions that reset saved player stats in PlayerPrefs and
 * reload a scene, mostly the one stored under UltimoLivello.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.SceneManagement;

public class gameOver : MonoBehaviour {
    private string liv;
    

	// Use this for initialization
	void Start () {
        // Cached once at start; niente means no level was stored, and ContinueGame then does
        // nothing.
        liv = PlayerPrefs.GetString("UltimoLivello", "niente");
    }
	
	// Update is called once per frame
	void Update () {
	}
    public void RestarRicompensa()
    {
        
        StartCoroutine(LoadTempLevel());
    }
    public void RestarNoRicompensa()
    {

        StartCoroutine(LoadTempLevelNo());
    }

    /// <summary>
    /// Unlike the coroutine paths, this resets stats and loads the last level at once.
    /// </summary>
    public void RestartLevel()
    {
        

        PlayerPrefs.SetFloat("HPplayer", 100);
        PlayerPrefs.SetString("ArmaInUso", "pistola");
        PlayerPrefs.SetInt("Munizioni", 6);

        SceneManager.LoadScene(PlayerPrefs.GetString("UltimoLivello", "niente"));

    }
    /// <summary>
    /// Also clears trovatoFucile before loading build index 0, which the level-reload paths keep.
    /// </summary>
    public void LoadMenu()
    {
        


        PlayerPrefs.SetFloat("HPplayer", 100);
        PlayerPrefs.SetString("ArmaInUso", "pistola");
        PlayerPrefs.SetInt("Munizioni", 6);
        PlayerPrefs.SetInt("trovatoFucile", 0);
        SceneManager.LoadScene(0);

    }
    public void ContinueGame()
    {
        if (liv == "niente")
            return;
        StartCoroutine(LoadTemp());
    }

    /// <summary>
    /// After seven seconds the level is read again from PlayerPrefs, so a value changed meanwhile
    /// wins over the cached liv.
    /// </summary>
    IEnumerator LoadTemp()
    {
        yield return new WaitForSeconds(7);

        PlayerPrefs.SetFloat("HPplayer", 100);
        PlayerPrefs.SetString("ArmaInUso", "pistola");
        PlayerPrefs.SetInt("Munizioni", 6);

        SceneManager.LoadScene(PlayerPrefs.GetString("UltimoLivello", "niente"));

    }

    /// <summary>
    /// The reward path waits half a second and sets HPplayer to 150 instead of 100.
    /// </summary>
    IEnumerator LoadTempLevel()
    {
        yield return new WaitForSeconds(0.5f);

        PlayerPrefs.SetFloat("HPplayer", 150);
        PlayerPrefs.SetString("ArmaInUso", "pistola");
        PlayerPrefs.SetInt("Munizioni", 6);

        SceneManager.LoadScene(PlayerPrefs.GetString("UltimoLivello", "niente"));

    }
    IEnumerator LoadTempLevelNo()
    {
        yield return new WaitForSeconds(1);

        PlayerPrefs.SetFloat("HPplayer", 100);
        PlayerPrefs.SetString("ArmaInUso", "pistola");
        PlayerPrefs.SetInt("Munizioni", 6);

        SceneManager.LoadScene(PlayerPrefs.GetString("UltimoLivello", "niente"));

    }
}
