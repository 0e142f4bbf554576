/*
 * Each button method saves a difficulty string and sets "UltimoLivello" to "niente", so choosing a
 * difficulty also replaces the saved last level.
 */
using UnityEngine;
using UnityStandardAssets.CrossPlatformInput;

public class sceltadiff : MonoBehaviour {

    public void facile()
    {
        PlayerPrefs.SetString("difficoltà", "facile");
        PlayerPrefs.SetString("UltimoLivello", "niente");
    }

    public void normale()
    {
        PlayerPrefs.SetString("difficoltà", "normale");
        PlayerPrefs.SetString("UltimoLivello", "niente");
    }

    public void difficile()
    {
        PlayerPrefs.SetString("difficoltà", "difficile");
        PlayerPrefs.SetString("UltimoLivello", "niente");
    }
}
