/*
 * Shows panelOBJ while the device has no network connection and hides it otherwise, checking every
 * frame.
 */
using UnityEngine;
using UnityEngine.UI;

public class blockPanel : MonoBehaviour
{
        public GameObject panelOBJ;
    void Start()
    {
    }

    void Update()
    {

            if (Application.internetReachability == NetworkReachability.NotReachable)
                {
                panelOBJ.SetActive(true);
                }
                else
                {
                panelOBJ.SetActive(false);
                }

    }

}
