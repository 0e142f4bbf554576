/*
 * Shows the saved kill count each frame and derives a level from it, one level per ten kills, for
 * whichever stage flag is set. Reaching a stage's last level stops counting, saves an unlock flag
 * and, two seconds later, pauses the game behind the new-zone panel; resume unpauses it.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class countKilled : MonoBehaviour
{
    public int Killedzombie;
    public Text level;
    public GameObject NewZonePanel;
    bool conta;
    public bool shopStage;
    public bool pubStage;
    public bool Colosseo;
    // Use this for initialization
    void Start()
    {
        // The level text is only ever raised; if the kill count drops, the last shown level stays.
        level.text = 1.ToString();
        // Once conta is false, level, difficulty and unlock writes stop and schermatanew cannot be
        // started again.
        conta = true;

    }

    // Update is called once per frame
    void Update()
    {
        Killedzombie = PlayerPrefs.GetInt("zombieUccisi", 0);
       
       

        GetComponent<Text>().text = Killedzombie.ToString();
        if (conta == true)
        {
            if (shopStage == true)
            {
                PlayerPrefs.SetString("difficoltà", "facile");
                // Thresholds are checked in rising order, so the last one met wins: 27 kills sets
                // 2, then 3, leaving level 3.
                if (Killedzombie >= 10)
                {
                    level.text = 2.ToString();
                }

                if (Killedzombie >= 20)
                {
                    level.text = 3.ToString();
                }

                if (Killedzombie >= 30)
                {
                    level.text = 4.ToString();
                }
                

                // At 40 kills the shop stage ends: counting stops, the pub flag is saved and the
                // pause is scheduled.
                if (Killedzombie >= 40)
                {
                    level.text = 5.ToString();
                    conta = false;
                    StartCoroutine(schermatanew());
                    PlayerPrefs.SetInt("pub", 1);
                }
            }

            // Stage flags are independent checks; if several are set, each writes its difficulty
            // and the last one written stays.
            if (pubStage == true)
            {
                PlayerPrefs.SetString("difficoltà", "normale");
                if (Killedzombie >= 10)
                {
                    level.text = 2.ToString();
                }

                if (Killedzombie >= 20)
                {
                    level.text = 3.ToString();
                }

                if (Killedzombie >= 30)
                {
                    level.text = 4.ToString();
                }

                if (Killedzombie >= 40)
                {
                    level.text = 5.ToString();
                }

                if (Killedzombie >= 50)
                {
                    level.text = 6.ToString();
                }

                // The pub stage reaches level 7 at 60 kills and saves the colosseo flag.
                if (Killedzombie >= 60)
                {
                    level.text = 7.ToString();
                    conta = false;
                    StartCoroutine(schermatanew());
                    PlayerPrefs.SetInt("colosseo", 1);
                }

            }

            if (Colosseo == true)
            {
                PlayerPrefs.SetString("difficoltà", "difficile");
                if (Killedzombie >= 10)
                {
                    level.text = 2.ToString();
                }

                if (Killedzombie >= 20)
                {
                    level.text = 3.ToString();
                }

                if (Killedzombie >= 30)
                {
                    level.text = 4.ToString();
                }

                if (Killedzombie >= 40)
                {
                    level.text = 5.ToString();
                }

                if (Killedzombie >= 50)
                {
                    level.text = 6.ToString();
                }

                if (Killedzombie >= 60)
                {
                    level.text = 7.ToString();
                }

                if (Killedzombie >= 70)
                {
                    level.text = 8.ToString();
                }

                if (Killedzombie >= 80)
                {
                    level.text = 9.ToString();
                }

                // The final level 10 at 90 kills sets PuoiMagnum to 1.
                if (Killedzombie >= 90)
                {
                    level.text = 10.ToString();
                    conta = false;
                    StartCoroutine(schermatanew());
                    PlayerPrefs.SetInt("PuoiMagnum", 1);
                }

            }
        }

    }

    public IEnumerator schermatanew()
    {
        // Waits two seconds of game time, then stops it by setting timeScale to 0 so play freezes
        // behind the panel.
        yield return new WaitForSeconds(2);
        Time.timeScale = 0;
        NewZonePanel.SetActive(true);
    }

    public void resume()
    {
        // Restores normal time after the pause set in schermatanew and hides the panel.
        Time.timeScale = 1;
        NewZonePanel.SetActive(false);
    }
}
