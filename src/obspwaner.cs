/*
 * Spawns an obstacle in one of three lanes every 1.4 seconds, at the spawner's height and depth
 * and tilted -90 degrees about x, and destroys each one after 5 seconds.
 */
using UnityEngine;
using TMPro;
using UnityEngine.SceneManagement;

public class obspwaner : MonoBehaviour
{
    private float count = 1.4f;
    [SerializeField] private GameObject obs;
    private float timer;
    private int rand;
    private Vector3 obspos;
    // Start is called before the first frame update
    void Start()
    {
        spawnobs();
        timer = count;
    }

    // Update is called once per frame
    void Update()
    {
        timer -= Time.deltaTime;
        if (timer < 0)
        {
            spawnobs();
            timer = count;
            // The lane is drawn after spawning, so it applies to the next obstacle; the first
            // spawn uses rand's default 0, which is x = 2.5.
            rand = Random.Range(0, 3);
        }

    }

    private void spawnobs()
    {
        if (rand == 0)
        {
            obspos = new Vector3(2.5f, transform.position.y, transform.position.z);
        }
        if(rand ==1)
        {
            obspos = new Vector3(-2.5f, transform.position.y, transform.position.z);
        }
        if(rand ==2)
        {
            obspos = new Vector3(0, transform.position.y, transform.position.z);
        }
        obs = GameObject.Instantiate(obs, obspos, Quaternion.Euler(-90f, 0f, 0f));
        Destroy(obs, 5f);
    }

    private void FixedUpdate()
    {
    }
}
