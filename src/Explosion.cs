using UnityEngine;

public class Explosion : MonoBehaviour {

    public float Radius, Force;
    private bool dannoFatto;

    void Update()
    {
        // This runs every frame until destruction 0.2 seconds in; overlapping zombies and players
        // take damage on the first frame only, loose objects are pushed on each frame.
        Collider[] cols = Physics.OverlapSphere(transform.position, Radius);
        for (int i = 0; i < cols.Length; i++)
        {
            
            if (!dannoFatto && cols[i].GetComponent<Zombie_Destroy>())
            {
                cols[i].GetComponent<Zombie_Destroy>().Robot_health -= cols[i].GetComponent<Zombie_Destroy>().explosion_damage;
            }

            if (cols[i].CompareTag("CanBeRigidbody"))
            {
                // Loose objects get a Rigidbody on first contact so the force can move them.
                if (!cols[i].GetComponent<Rigidbody>())
                {
                    cols[i].gameObject.AddComponent<Rigidbody>();
                }
                cols[i].GetComponent<Rigidbody>().AddExplosionForce(Force, transform.position, Radius, 0.0f);
            }

            if (!dannoFatto && cols[i].GetComponent<Health>())
            {
                cols[i].GetComponent<Health>().Del();
            }

        }
        dannoFatto = true;

        Destroy(gameObject, 0.2f);
    }

    void OnDrawGizmos()
    {
        Gizmos.color = Color.red;
        Gizmos.DrawWireSphere(transform.position, Radius);
    }

}
