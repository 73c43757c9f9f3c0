/*
 * An empty component whose Start and Update bodies contain no code.
 */
using UnityEngine;

public class unityADS : MonoBehaviour
{
    void Start()
    {
       
    }

    void Update()
    {

    }
}
