using UnityEngine;

public class controllerzombie : MonoBehaviour {
    private Animator anim;
    public bool _move;
    public bool _attaccoIdle;
    // Use this for initialization
    void Start () {
        anim = gameObject.GetComponent<Animator>();
        _move = false;
    }
	
	// Update is called once per frame
	void Update () {
        anim.SetBool("move",_move);
        anim.SetBool("attaccoIdle",_attaccoIdle);

        // A Zombie_atk must exist on this object or on a parent. Its cnt is fed to the animator's
        // timer every frame.
        anim.SetFloat("timer", gameObject.GetComponentInParent<Zombie_atk>().cnt);
    }
}
