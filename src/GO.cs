/*
 * This is the launch button. A click hides it, launches the ball (which spends one retry) and
 * clears the dead flag, and goButtonSet shows it again only while retries remain.
 */
using UnityEngine;
using UnityEngine.UI;

public class GO : MonoBehaviour
{

    public ball Ball;
    public GameManager gamemanager;

    void Start()
    {


    }

    void Update()
    {
      
    }

    public void OnClick()
    {
        this.gameObject.SetActive(false);
        Ball.startBall();

        gamemanager.dead = false;
    }

    public void goButtonSet()
    {
        if(gamemanager.retry > 0)
        {
            this.gameObject.SetActive(true);
        }
    }
}
