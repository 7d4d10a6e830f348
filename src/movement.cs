/*
 * Snaps the object between three lanes at x = -2.5, 0 and 2.5 on A or D, and on touching a
 * Player-tagged collider pauses time and shows GmCanvas.
 */
using UnityEngine;

public class movement : MonoBehaviour
{        [SerializeField]
    private GameObject GmCanvas;
    private Vector3 Lpos = new Vector3(-2.5f,1,0);
    private Vector3 Rpos = new Vector3(2.5f,1,0);
    private Vector3 Mpos = new Vector3(0,1,0);
    private Rigidbody body;
    private bool canright;
    private bool canleft;
    private int lane;
    // Start is called before the first frame update
    void Start()
    {
        body = GetComponent<Rigidbody>();
        // Lane 1 is the middle lane, so movelane puts the object there and unlocks both
        // directions.
        lane = 1;
        movelane();

    }

    // Update is called once per frame
    void Update()
    {  
       if (Input.GetKeyDown(KeyCode.D) & canright)  
        {
            lane++;
            movelane();

        }
        if (Input.GetKeyDown(KeyCode.A) & canleft)
        {
            lane--;
            movelane();
        }
    }
    private void FixedUpdate()
    {
    }
        
    /// <summary>
    /// Sets the whole position, so y returns to 1 and z to 0 on each move; in lane 2 canright is
    /// false, so D can never push the index to 3.
    /// </summary>
    private void movelane() {
        
       if(lane == 1) {
            transform.position = Mpos;
            canright = true;
            canleft = true;
        }

        if (lane == 2)
        {
            transform.position = Rpos;
            canright = false;
            canleft = true;
        }
        if (lane == 0)
        {
            transform.position = Lpos;
            canleft = false;
            canright = true;
        }
}
    private void OnTriggerEnter(Collider other)
    {
        if (other.tag == "Player") {
            Time.timeScale = 0;
            GmCanvas.SetActive(true);
        }
    }





}
