using UnityEngine;

public class controMenu : MonoBehaviour {
    private Animator anim;
    public bool start;
    // Use this for initialization
    void Start () {
        anim = gameObject.GetComponent<Animator>();
        start = false;
    }
	
	// Update is called once per frame
	void Update () {
        // start is only ever set to true, so once it is triggered the animation stays in that
        // state.
        anim.SetBool("start", start);
    }


   public void attivaBool()
    {
        start = true;
    }

}
