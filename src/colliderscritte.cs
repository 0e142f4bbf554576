using UnityEngine;

public class colliderscritte : MonoBehaviour {

    public GameObject scritta1;
    public GameObject colliderMuro;
	// Use this for initialization
	void Start () {
		
	}
	
	// Update is called once per frame
	void Update () {
		
	}

    /// <summary>
    /// Only the Player tag shows the text and removes the wall, and this happens on every entry.
    /// </summary>
    void OnTriggerEnter(Collider coll)
    {
       
     if (coll.gameObject.tag == "Player")
     {
        scritta1.SetActive(true);
        colliderMuro.SetActive(false); 
     }
    }

}
