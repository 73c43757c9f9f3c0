/*
 * Keeps this shadow marker at y -1.5 beneath the ball, or beneath the spot where a missed ball is
 * locked.
 */
using UnityEngine;

public class shade : MonoBehaviour
{
    public ball Ball;

    void Start()
    {

    }

    void Update()
    {
        if(Ball.BallLock)
        {
            transform.position = new Vector3(Ball.BallLockx, -1.5f, Ball.BallLocky);
        }
        else
        {
            transform.position = new Vector3(Ball.transform.position.x, -1.5f, Ball.transform.position.z);
        }
    }
}
