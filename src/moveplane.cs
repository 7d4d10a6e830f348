using UnityEngine;



public class moveplane : MonoBehaviour
{
    private float speed = 4f;
    // Start is called before the first frame update
    void Start()
    {
        
    }

    // Update is called once per frame
    void Update()
    {
        // Floor moves along positive z at four units per second, opposite to coins and obstacles.
        transform.position += Vector3.forward * speed * Time.deltaTime;
    }
}
