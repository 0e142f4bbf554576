/*
 * Shows foundkeyPanel two seconds after the object named liberati reports vittoria, and saves
 * chiaveottenuta as si.
 */
using UnityEngine;
using System.Collections;

public class finegiococop : MonoBehaviour {
    public GameObject foundkeyPanel;
    private GameObject cop;


    void Start()
    {
        foundkeyPanel.SetActive(false);
        cop = GameObject.Find("liberati"); 
        
    }

    void Update()
    {
        
        cop = GameObject.Find("liberati");

        // Each frame while vittoria holds starts another coroutine, so the panel activation and
        // saved key repeat.
        if(cop && cop.GetComponent<liberarsi>().vittoria)
            StartCoroutine(attivapanel());
            
        
    }

    public IEnumerator attivapanel()
    {
        yield return new WaitForSeconds(2);
        foundkeyPanel.SetActive(true);
        PlayerPrefs.SetString("chiaveottenuta", "si");

    }
}
