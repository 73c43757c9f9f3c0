/*
 * Animates one glass shard. Once start is set, the next Update scatters it around its spawn point
 * with a random size and tilt. Later frames drop it, fade its alpha, and destroy it after
 * fadeTimeMax seconds.
 */
using UnityEngine;

public class brokenGlass : MonoBehaviour
{
    [SerializeField]
    private float fadeTime;
    float fadeTimeMax = 0.5f;
    private Color firstColor;
    public Vector3 centerPos;

    public bool start;
    public bool startx;

    void Start()
    {
        firstColor = GetComponent<Renderer>().material.color;
        fadeTime = 0f;
        // Integer Range(1, 6) returns 1 to 5, so the fade lasts 0.1 to 0.5 seconds.
        fadeTimeMax = Random.Range(1, 6) * 0.1f; 

        centerPos = transform.position;
    }

    void Update()
    {

        if (startx)
        {
            firstColor.a = 1 - fadeTime / fadeTimeMax;
            GetComponent<Renderer>().material.color = firstColor;
            // The shard falls half a unit per frame, so its speed depends on the frame rate.
            transform.position += Vector3.down / 2;

            if (fadeTime < fadeTimeMax)
            {
                fadeTime += Time.deltaTime;
            }
            else
            {
                Destroy(this.gameObject);
            }

        }
        else
        {
            if (start)
            {

                // Offsets are up to ±2 in x and z in 0.2 steps, and up to ±1 in y in 0.1 steps.
                centerPos = centerPos + new Vector3(Random.Range(-10, 11) * 0.2f, Random.Range(-10, 11) * 0.1f, Random.Range(-10, 11) * 0.2f);
                transform.position = centerPos;
                transform.Rotate(0, 0, Random.Range(-10, 11) * 0.4f);
                transform.localScale = new Vector3(Random.Range(0, 200), Random.Range(0, 200), 100);
                startx = true;
            }
        }
    }

}
