using UnityEngine;

public class glass : MonoBehaviour
{

    public GameObject glassControlObj;
    public GameObject brokenGlassOBJ;

    void Start()
    {
    }

    void Update()
    {
    }

    public void OnTriggerEnter(Collider Collider)
    {
        // Three shards spawn where the pane was, each scattering itself on its first frame.
        for(int i = 0; i < 3; i++)
        {
            var hfts2 = Instantiate(brokenGlassOBJ, this.gameObject.transform.position, brokenGlassOBJ.transform.rotation);
            hfts2.GetComponent<brokenGlass>().start = true;
        }

        // Scoring runs through the control object, which outlives this pane.
        glassControlObj.GetComponent<glassControl>().ballHit();


        Destroy(this.gameObject);
    }
}
