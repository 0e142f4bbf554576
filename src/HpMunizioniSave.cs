using UnityEngine;

/// <summary>
/// Saves this level's starting HP and pistol ammo, which Health and Gun load at their Start outside
/// survive mode.
/// </summary>
public class HpMunizioniSave : MonoBehaviour {

    public float HPinizioLivello;
    public int MunizioniInizioLivello;

    // Use this for initialization
	void Start () {

        PlayerPrefs.SetFloat("HPplayer", HPinizioLivello);
        PlayerPrefs.SetInt("Munizioni", MunizioniInizioLivello);
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}
}
