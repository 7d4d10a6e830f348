using UnityEngine;



public class cubemove : MonoBehaviour
{
    [SerializeField]
    int speed;
    // Start is called before the first frame update
    void Start()
    {
        
    }

    // Update is called once per frame
    void Update()
    {
        // Speed is set in the Inspector; zero leaves the object standing still.
        transform.position += Vector3.back * Time.deltaTime * speed;
    }
}
