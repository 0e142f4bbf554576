/*
 * Walks a zombie toward one or more targets. It turns to face each target and steps forward at
 * MoveSpeed units per second until within MinDist.
 */
using UnityEngine;

public class zombie_Move : MonoBehaviour {

	public Transform Target;
	public float MoveSpeed;
	/// <summary>
	/// At 2.6 the zombie stops inside the 3.8 range that Zombie_atk uses to attack the Player.
	/// </summary>
	private float MinDist = 2.6f;
    public bool TargetDX;
    public bool TargetSX;
    public bool TargetCX;


	// Use this for initialization
	void Start () {
	}
	
	// Update is called once per frame
	void Update () {
		// The inspector Target and each flagged named target are all handled in one frame, so
		// several active branches move the zombie several times per frame.
		if(Target){
			transform.LookAt (Target);
			float dist =Vector3.Distance (transform.position, Target.position);
            if (dist >= MinDist)
            {
                // Example: with MoveSpeed 2 at 60 fps, each active branch moves the zombie about
                // 0.033 units.
                transform.position += transform.forward * MoveSpeed * Time.deltaTime;
            }
        }

        if (TargetDX)
        {
            // This local variable hides the Target field, and the scene object named "targetDX" is
            // looked up again on every frame.
            GameObject Target = GameObject.Find("targetDX");
            transform.LookAt(Target.transform);
            float dist = Vector3.Distance(transform.position, Target.transform.position);
            {
                if (dist >= MinDist)
                {
                    transform.position += transform.forward * MoveSpeed * Time.deltaTime;
                }
            }
        }
        if (TargetSX)
        {
            // Same as the DX branch, but with the object named "targetSX".
            GameObject Target = GameObject.Find("targetSX");
            transform.LookAt(Target.transform);
            float dist = Vector3.Distance(transform.position, Target.transform.position);
            {
                if (dist >= MinDist)
                {
                    transform.position += transform.forward * MoveSpeed * Time.deltaTime;
                }
            }
        }
        if (TargetCX)
        {
            // Same as the DX branch, but with the object named "targetCX".
            GameObject Target = GameObject.Find("targetCX");
            transform.LookAt(Target.transform);
            float dist = Vector3.Distance(transform.position, Target.transform.position);
            {
                if (dist >= MinDist)
                {
                    transform.position += transform.forward * MoveSpeed * Time.deltaTime;
                }
            }
        }
    }
}
