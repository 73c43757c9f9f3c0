/*
 * Controls the ball. It stays kinematic until startBall launches it. After a miss, MissEnd locks
 * it, and Update then pins it at y -3 over the spot where it fell.
 */
using System;
using UnityEngine;

public class ball : MonoBehaviour
{
    private Rigidbody rb;
    public GameManager gamemanager;
    public bool BallLock;
    public float BallLockx, BallLocky;
    public AudioClip wallhit;
    public AudioClip broken;
    AudioSource audioSource;

    void Start()
    {
        audioSource = GetComponent<AudioSource>();
        rb = GetComponent<Rigidbody>();
        rb.isKinematic = true;
    }

    void Update()
    {
        if (BallLock)
        {
            transform.position = new Vector3(BallLockx, -3.0f, BallLocky);
        }
    }

    public void startBall()
    {
        // Every launch spends one retry, so retry counts the launches that remain.
        gamemanager.retry--;
        rb.velocity = Vector3.zero;
        rb.isKinematic = false;
        BallLock = false;
        transform.position = new Vector3(0, 1.25f + 12, 0);
        // A random x and z push of 250 to 500, plus a fixed downward push of 500, sends each drop
        // toward positive x and z.
        rb.AddForce(new Vector3(UnityEngine.Random.Range(250f, 500f), -500, UnityEngine.Random.Range(250f, 500f)));
    }

    public void MissEnd()
    {
        BallLock = true;
        BallLockx = transform.position.x;
        BallLocky = transform.position.z;
    }

    public void OnCollisionEnter(Collision collision)
    {
        audioSource.PlayOneShot(wallhit);
    }

    public void upper()
    {
        // This small upward nudge is applied each time the board reports a collision.
        rb.AddForce(new Vector3(0, 10, 0));
    }

}
