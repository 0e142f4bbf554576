/*
 * Shows the saved best score each frame; when the kill count read at Start equals or beats it,
 * that count is saved as the best and the record panel is shown.
 */
using UnityEngine;
using UnityEngine.UI;

public class bestScore : MonoBehaviour {
    public int Killedzombie;
    public int _best;
    public Text Bestscore;
    public GameObject newRecordPanel;
	// Use this for initialization
	void Start () {
        Killedzombie = PlayerPrefs.GetInt("zombieUccisi",0);
	}
	
	// Update is called once per frame
	void Update () {
        _best = PlayerPrefs.GetInt("BestScore",0);
        Bestscore.text = _best.ToString();
            if(Killedzombie >= _best)
        {
            PlayerPrefs.SetInt("BestScore",Killedzombie);
            newRecordPanel.SetActive(true);
        }
    }
}
