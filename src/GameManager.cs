/*
 * Runs the round. It spawns glass targets, detects the ball falling below y -3, and keeps the
 * score and retry counts. After a fall it either shows the launch button or, when no retries are
 * left, shows an interstitial ad and the restart panel. Breaking all the glass adds a 200-point
 * bonus and spawns a new set.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;


public class GameManager : MonoBehaviour
{
    public ball Ball;
    public GO Go;
    public restart Restart;
    public ads ADS;
    public int remainGlass;
    public int breakPoint;
    public int breakPointup;
    public int retry;
    public bool dead;
    public GameObject glasses;

    float wallx = 5f;
    float wally = 3f;
    float high = 18.5f;

    /// <summary>
    /// This is false only during the firstSet call in Start, so the opening layout fills every
    /// slot.
    /// </summary>
    bool notFirst;

    public AudioClip restup;
    public AudioClip die;
    AudioSource audioSource;

    void Start()
    {
        dead = true;
        audioSource = GetComponent<AudioSource>();
        firstSet();

        notFirst = true;

        ADS.loadInterstitialAd();
    }

    void Update()
    {

        // The BallLock check makes this fire once per miss, because MissEnd sets the lock and only
        // the next launch clears it.
        if (Ball.transform.position.y < -3 && !Ball.BallLock)
        {
            dead = true;
            audioSource.PlayOneShot(die);
            Ball.MissEnd();

            if (retry <= 0)
            {
              ADS.showInterstitialAd();

              Restart.res();
            }
            else
            {
                Go.goButtonSet();
            }
        }

        if (remainGlass <= 0)
        {
            breakPoint += 200;
            breakPointup += 200;
            oneup();
            while (remainGlass <= 0) firstSet();
        }
    }

    public void firstSet()
    {
        for (int i = 0; i <= 2; i++)
        {
            for (int j = 0; j <= 1; j++)
            {
                // With ints, Range(1, 10) returns 1 to 9, so after the first set each of the six
                // i,j slots fills with a 4-in-9 chance.
                if (UnityEngine.Random.Range(1, 10) >= 6 || (notFirst == false))
                {
                    for (int k = 0; k <= 3; k++)
                    {
                        GameObject glass = Instantiate(glasses);
                        // Each filled slot stacks four levels (y 18.5 down to 15.5), mirrored into
                        // all four x,z quadrants, so it adds 16 glasses. For example, i=0, j=0
                        // places glass at x ±5, z ±3.
                        glass.transform.position = new Vector3(wallx - i * 2, high - k * 1, wally - j * 2);
                        glass.GetComponent<glassControl>().GameManagerObj = gameObject;
                        remainGlass += 1;

                        GameObject glass2 = Instantiate(glasses);
                        glass2.transform.position = new Vector3(wallx - i * 2, high - k * 1, -wally + j * 2);
                        glass2.GetComponent<glassControl>().GameManagerObj = gameObject;
                        remainGlass += 1;

                        GameObject glass3 = Instantiate(glasses);
                        glass3.transform.position = new Vector3(-wallx + i * 2, high - k * 1, wally - j * 2);
                        glass3.GetComponent<glassControl>().GameManagerObj = gameObject;
                        remainGlass += 1;

                        GameObject glass4 = Instantiate(glasses);
                        glass4.transform.position = new Vector3(-wallx + i * 2, high - k * 1, -wally + j * 2);
                        glass4.GetComponent<glassControl>().GameManagerObj = gameObject;
                        remainGlass += 1;
                        
                        

                        
                    }
                }

            }
        }


    }

    public void oneup()
    {
        // breakPointup grows by 50 per glass and by 200 per cleared set, so 100 broken glasses
        // earn one retry.
        int retryUpPrice = 5000;
        if (breakPointup >= retryUpPrice)
        {
            breakPointup -= retryUpPrice;
            // Retries stop at 9, but the 5000 points are still deducted and the sound still plays.
            if (retry < 9)
            {
                retry++;
            }
            audioSource.PlayOneShot(restup);
        }
    }
}
