using UnityEngine;



public class spawn : MonoBehaviour
{
    [SerializeField]
    GameObject spawnGameObject;
    private float spawnCount = 2f;
    private float timer;
    // Start is called before the first frame update
    void Start()
    {
        spawnplane();
        timer = spawnCount;
    }

    // Update is called once per frame
    void Update()
    {
        timer -= Time.deltaTime;
        if(timer < 0)
        {
            // A new floor piece spawns every two seconds at this object's position.
            spawnplane();
            timer = spawnCount;
        }
    }

    void spawnplane()
    {
        // The field is overwritten with the clone, so each spawn copies the previous clone, which
        // is destroyed five seconds later.
        spawnGameObject = GameObject.Instantiate(spawnGameObject, transform.position, Quaternion.identity);
        Destroy(spawnGameObject, 5f);
    }


}
