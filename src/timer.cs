/*
 * Counts _timer down in seconds and shows it in this object's Text with one decimal. It loads
 * "GameOver" once the timer reaches zero.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

public class timer : MonoBehaviour {

    public float _timer;
    private string timerText;


    void Start ()
    {
		
	}
	

	void Update ()
    {
        timerCountdown();

        if (_timer <= 0)
        {
            SceneManager.LoadScene("GameOver");
        }
    }

    public void timerCountdown()
    {
        _timer -= 1f * Time.deltaTime;
        // Format "00.0" pads to two digits, so 7.36 shows as "07.4".
        timerText = _timer.ToString(@"00.0");
        gameObject.GetComponent<Text>().text = timerText;
    }

 
}
