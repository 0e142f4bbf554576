using UnityEngine;

public class controllerzombiecop : MonoBehaviour {
    private Animator anim;
    public bool vittoria;

	// Use this for initialization
	void Start () {
        anim = gameObject.GetComponent<Animator>();
        vittoria = false;
    }
	
	// Update is called once per frame
	void Update () {
        // The object named "liberati" must carry liberarsi. While that object is absent, the
        // animator keeps its last value.
        if(GameObject.Find("liberati"))
        {
            anim.SetBool("vittoria", GameObject.Find("liberati").GetComponent<liberarsi>().vittoria);
        }
        
	}
}
