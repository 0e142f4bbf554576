/*
 * Runs survival waves. Each physics step it counts objects tagged "ZombieAttivo"; when none
 * remain, it waits tempoDiVia seconds, spawns a random prefab from ProssimoGruppoZombies and
 * destroys parent. With gruppo0 set it skips counting and only starts the delayed check, which
 * spawns nothing unless spawn is already true.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class SurviveMode : MonoBehaviour
{

    public GameObject[] zombies;
    public GameObject[] ProssimoGruppoZombies;

    public GameObject parent;
    private bool spawn = false;

    public int count;
    public bool gruppo0;
    public float tempoDiVia = 1.5f;
    // Use this for initialization
    void Start()
    {

    }

    // Update is called once per frame
    void FixedUpdate()
    {
        if (!gruppo0)
        {
            countZombies();
        }
        else
        {
            StartCoroutine(attivaTarget());
        }
    }

    void countZombies()
    {
        zombies = GameObject.FindGameObjectsWithTag("ZombieAttivo");
        count = zombies.Length;

        if (count == 0)
        {
            count += 1;
            spawn = true;
            StartCoroutine(attivaTarget());

        }
    }

    IEnumerator attivaTarget()
    {

        yield return new WaitForSeconds(tempoDiVia);

        if (spawn)
        {
            // Integer Random.Range excludes the upper bound, so a length of 3 picks index 0, 1 or
            // 2. The array must not be empty.
            Instantiate(ProssimoGruppoZombies[Random.Range(0,ProssimoGruppoZombies.Length)]);
            spawn = false;
            Destroy(parent);
        }

    }
}
