/*
 * Shows GameManager.breakPoint in this object's Text and refreshes it every frame.
 */
using UnityEngine;
using UnityEngine.UI;

public class BreakTimes : MonoBehaviour
{
    public GameManager gamemanager;

    void Start()
    {

    }

    void Update()
    {

        this.gameObject.GetComponent<Text>().text = gamemanager.breakPoint.ToString();

    }

}
