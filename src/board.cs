/*
 * Moves the board across the x-z plane as the pointer is dragged, keeping it within limits and
 * holding its y at -1.75 whenever it is clamped. Input is ignored while offline. Any collision
 * with the board gives the ball a small upward push.
 */
using UnityEngine;

public class board : MonoBehaviour
{

    private Vector3 startPos;
    private Vector3 endPos;

    private float flickValue_x;
    private float flickValue_y;

    private bool conti;

    float boardX;
    float boardY;
    float boardMaxX;
    float boardMaxY;


    public ball Ball;

    void Start()
    {
        boardX = transform.localScale.x;
        boardY = transform.localScale.z;

        // These are limits for the board's centre: 6 and 4 minus half its scale. For example, a
        // scale x of 2 gives ±5.
        boardMaxX = 6f - boardX/2;
        boardMaxY = 4f - boardY/2;


    }

    void Update()
    {
        if (Application.internetReachability != NetworkReachability.NotReachable)
        {
            if (Input.GetMouseButtonDown(0))
            {
                conti = true;
                startPos = new Vector3(Input.mousePosition.x, Input.mousePosition.y, Input.mousePosition.z);

            }
            // This is tested before the release check, so the frame in which the button is
            // released still applies its last movement.
            if (conti)
            {
                endPos = new Vector3(Input.mousePosition.x, Input.mousePosition.y, Input.mousePosition.z);
                GetDirection();
            }

            if (Input.GetMouseButtonUp(0))
            {
                conti = false;
            }
        }
    }
    void GetDirection()
    {
        // The negated delta is later subtracted, so the board follows the pointer. A 40-pixel drag
        // to the right adds 2 to x, and an upward drag moves the board toward +z.
        flickValue_x = -(endPos.x - startPos.x) / 20f;
        flickValue_y = -(endPos.y - startPos.y) / 20f;

       transform.position -= new Vector3(flickValue_x, 0, flickValue_y);

        if (transform.position.x < -boardMaxX)
        {
            transform.position = new Vector3(-boardMaxX, -1.75f, transform.position.z);
        }else if (transform.position.x > boardMaxX)
        {
            transform.position = new Vector3(boardMaxX, -1.75f, transform.position.z);
        }

        if (transform.position.z < -boardMaxY)
        {
            transform.position = new Vector3(transform.position.x, -1.75f, -boardMaxY);
        }else if (transform.position.z > boardMaxY)
        {
            transform.position = new Vector3(transform.position.x, -1.75f, boardMaxY);
        }

        // Resetting the start point means each frame applies only the movement since the previous
        // frame.
        startPos = endPos;

    }

    public void OnCollisionEnter(Collision ball)
    {
        Ball.upper();
    }
}
