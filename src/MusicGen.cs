/*
 * Spawns a new copy of the music prefab when the scene starts, after destroying any existing
 * object named "Musica(Clone)". LoadS loads a scene by name.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class MusicGen : MonoBehaviour {

    public GameObject musica;

    void Start () {
        CreateMusicClone();
	}
    public void LoadS(string Scena)
    {
        SceneManager.LoadScene(Scena);
    }

    void CreateMusicClone()
    {
        GameObject Musica = GameObject.Find("Musica(Clone)");
        if (Musica)
        {
            Destroy(Musica);
            Instantiate(musica);
        }
        else
        {
            Instantiate(musica);
        }
    }
    // Update is called once per frame
    void Update () {
	
	}
}
