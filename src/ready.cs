/*
 * Blinks READY in this Text, switching every 0.25 seconds, while the player is dead and retries
 * remain. Otherwise it clears the text once.
 */
using UnityEngine;
using UnityEngine.UI;

public class ready : MonoBehaviour
{
    public GameManager gamemanager;

    bool on;

    float time;

    void Start()
    {

    }

    void Update()
    {
        if (gamemanager.dead && gamemanager.retry > 0)
        {
            // time is not reset when blinking stops, so leftover time carries into the next blink.
            time += Time.deltaTime;

            if (time >= 0.25f)
            {
                time = 0;
                onoff();
            }
        }
        else
        {
            if (on)
            {
                this.gameObject.GetComponent<Text>().text = "";
                on = false;
            }
        }

    }

    void onoff()
    {
        if (on)
        {
            this.gameObject.GetComponent<Text>().text = "";
            on = false;
        }
        else
        {
            this.gameObject.GetComponent<Text>().text = "READY";
            on = true;
        }
    }
}
