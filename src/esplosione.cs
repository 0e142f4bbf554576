/*
 * espl spawns the explosion prefab at this object's position and activates esplo; autoDistruzione
 * separately removes this object 0.3 seconds later.
 */
using UnityEngine;

public class esplosione : MonoBehaviour {

    public GameObject Esplosione_prefab;
    public GameObject esplo;

    void Start()
    {
    }

    public void espl()
    {


        Instantiate(Esplosione_prefab, gameObject.transform.position, Quaternion.identity);
        esplo.SetActive(true);
    }
    public void autoDistruzione()
    {
        Destroy(gameObject, 0.3f);
    }

    void Update()
    {
    }
}
