/*
 * A breakable glass. Any trigger contact spawns three shards, reports the hit to its glassControl
 * object, and destroys this glass.
 */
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
        for(int i = 0; i < 3; i++)
        {
            var shard = Instantiate(brokenGlassOBJ, this.gameObject.transform.position, brokenGlassOBJ.transform.rotation);
            // This is set before the shard's first Update, and that Update then scatters the
            // shard.
            shard.GetComponent<brokenGlass>().start = true;
        }

        glassControlObj.GetComponent<glassControl>().ballHit();


        Destroy(this.gameObject);
    }
}
