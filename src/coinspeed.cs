using UnityEngine;



/// <summary>
/// Coins inherit GameManager, so each coin also runs its Start and Update unless a subclass hides
/// them.
/// </summary>
public class coinspeed : GameManager
{   private float speed = 8f;
    public static int Score;

    // Start is called before the first frame update
    void Start()
    {
        
    }

    // Update is called once per frame
   
        void Update()
    {
        // Moves toward the player along negative z at eight units per second.
        transform.position += Vector3.back * speed * Time.deltaTime;
    }

    private void OnTriggerEnter(Collider other)
    {
        // Counts any trigger contact, not only the player; the static total survives scene
        // reloads.
        Score = Score + 1;
        Destroy(gameObject);
    }
}
