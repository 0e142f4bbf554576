using UnityEngine;

/// <summary>
/// Turns GO on once giusto has been called three times in a row; sbagliato starts the count over.
/// </summary>
public class minigamecar : MonoBehaviour
{

    public int count;

    public GameObject GO;
    // Use this for initialization
    void Start () 
	{
        GO.SetActive(false);
        count = 0;
	}
	
	// Update is called once per frame
	void Update ()
    {
        // Tests exact equality, so a fourth correct answer in a row leaves GO active but is no
        // longer at 3.
        if (count == 3)
        {
            GO.SetActive(true);
        }
       
    }
    public void giusto()
    {
        count++;
    }

    public void sbagliato()
    {
        count = 0;
    }
}
