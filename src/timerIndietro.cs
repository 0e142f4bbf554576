using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

/// <summary>
/// Counts down to zero without going below, and shows whole seconds.
/// </summary>
public class timerIndietro : MonoBehaviour {
    public float timer = 0;
    Text numeri;
    
	
	// Use this for initialization
	void Start ()
    {
        numeri = GetComponent<Text>();
	}
	
	// Update is called once per frame
	void Update ()
    {
        timer -= Time.deltaTime;

        if (timer < 0)
        {
            timer = 0;
        }

       // Casting to int cuts off the fraction, so 2.9 shows as "2".
       numeri.text = ((int)timer).ToString();

    }
}
