using UnityEngine;

public class zombie_fermi : MonoBehaviour {

    public GameObject zobieFermi;
    // Use this for initialization
    void Start () {

    }
	
	// Update is called once per frame
	void Update () {
	
	}

    /// <summary>
    /// Only the "Player" tag activates zobieFermi, and nothing here turns it off.
    /// </summary>
    void OnTriggerEnter(Collider coll)
    {
        if(coll.gameObject.tag == "Player")
        {
            zobieFermi.SetActive(true);

        }
    }


}
