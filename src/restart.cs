/*
 * Restart panel. It is hidden at start, shown by res, and a click reloads SampleScene, which
 * resets the whole game.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class restart : MonoBehaviour
{
    void Start()
    {
        this.gameObject.SetActive(false);
    }

    void Update()
    {

    }

    public void res()
    {
        this.gameObject.SetActive(true);
    }

    public void OnClick()
    {
        SceneManager.LoadScene("SampleScene");
    }
}
