/*
 * Records one glass break with the GameManager and removes this object 1.5 seconds later. ballHit
 * lowers remainGlass, adds 50 to both score counters, checks for a retry bonus, and starts the
 * timer.
 */
using UnityEngine;

public class glassControl : MonoBehaviour
{
    public GameObject GameManagerObj;

    GameManager gamemanager;
    bool breakMode;
    float timeMax = 1.5f;

    public AudioClip hit;

    float time;

    void Start()
    {
        breakMode = false;

        time = 0;
    }

    void Update()
    {

        // Time only advances in breakMode, so this never fires before a hit.
        if (time > timeMax)
        {
            Destroy(this.gameObject);
        }

        else
        {
            if (breakMode)
            {
               time += Time.deltaTime;
            }
        }

    }

    public void ballHit()
    {
        this.GetComponent<AudioSource>().PlayOneShot(hit);
        // The GameManager is looked up from GameManagerObj, which GameManager sets when it spawns
        // the glass.
        gamemanager = GameManagerObj.GetComponent<GameManager>();
        gamemanager.remainGlass -= 1;
        gamemanager.breakPoint += 50;
        gamemanager.breakPointup += 50;
        gamemanager.oneup();
        breakMode = true;
    }
}
