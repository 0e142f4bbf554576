/*
 * Moves and turns the player toward the stored target while any object tagged "Target" exists, and
 * turns its AudioSource on while moving. FindTarget fills target from that tag and is called by
 * Target.
 */
using UnityEngine;

public class PlayerFollowTarget : MonoBehaviour {

    public float speed;
    public Transform target;

    public AudioClip camminata;
    // Use this for initialization
    void Start () {
		
	}
	
	// Update is called once per frame
	void Update ()
    {
        if (target)
        {
            // The tag lookup only decides whether to move; the movement itself uses the stored
            // target, not the object found here.
            GameObject BERSAGLIO = GameObject.FindGameObjectWithTag("Target");

            if (BERSAGLIO)
            {

                // Both steps scale with speed * Time.deltaTime. For example, speed 2 at 60 fps
                // moves about 0.033 units per frame, and MoveTowards never passes the target.
                transform.rotation = Quaternion.Slerp(transform.rotation, Quaternion.LookRotation(target.position - transform.position), speed * Time.deltaTime);
                transform.position = Vector3.MoveTowards(transform.position, target.position, speed * Time.deltaTime);

                gameObject.GetComponent<AudioSource>().enabled = true;
            }
        }
        else
        {
            gameObject.GetComponent<AudioSource>().enabled = false;
        }

    }

    public void FindTarget()
    {
        GameObject BERSAGLIO = GameObject.FindGameObjectWithTag("Target");
        // Needs an object tagged "Target" to exist, because BERSAGLIO is used without a check.
        target = BERSAGLIO.transform;
    }

}
