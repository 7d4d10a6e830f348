using UnityEngine;
using TMPro;
using UnityEngine.SceneManagement;

public class GameManager : MonoBehaviour
{
    [SerializeField] private GameObject coin;
    private float count = 2;
    private float spos;
    private float timer;
    [SerializeField]
    private GameObject startb;
    [SerializeField]
    private TextMeshProUGUI Holdersc;

    // Start is called before the first frame update
    void Start()
    {
        spawncoin();
        timer = count;
        // The game starts paused until startbut runs; scaled timers and movement stay frozen
        // meanwhile.
        Time.timeScale = 0;
        startb.SetActive(true);
    }

    // Update is called once per frame
    void Update()
    {

        Holdersc.text = coinspeed.Score.ToString();

        // Time.deltaTime is zero while timeScale is zero, so spawning waits for the start button.
        timer -= Time.deltaTime;
        if (timer < 0)
        {
            timer = count;
            spawncoin();
        }
    }
    public void restart() {
        Time.timeScale = 1;
        // The score reset runs after LoadScene is requested, before the reload happens on a later
        // frame.
        SceneManager.LoadScene(0);
        coinspeed.Score = 0;

    }


    private void spawncoin()
    {
        // The integer overload returns 0, 1 or 2; each maps to a lane x of -2.5, 0 or 2.5.
        spos = Random.Range(0, 3);

        if (spos == 0)
        {
            spos = -2.5f;
        }
        if (spos == 1)
        {
            spos = 0;
        }
        if (spos == 2)
        {
            spos = 2.5f;
        }

        // The field is overwritten with each clone, so the next spawn copies the newest clone
        // instead of the prefab.
        coin = GameObject.Instantiate(coin, new Vector3(spos, 0.52f, transform.position.z), Quaternion.identity);
        // A missed clone lives 2.7 seconds; at eight units per second it travels about 21.6 units.
        Destroy(coin, 2.7f);
    }
    public void startbut()
    {
        Time.timeScale = 1;
        startb.SetActive(false);
    }
}
