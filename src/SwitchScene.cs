/*
 * Logs an error on wake, then loads the "Open" scene as soon as panelGO is no longer active in the
 * hierarchy.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class SwitchScene : MonoBehaviour
{
    public GameObject panelGO;

    void Awake()
    {
        Debug.LogError("MAKE MAIN SCENE!!!!");
    }

    void Update()
    {
        if (panelGO.activeInHierarchy == false)
        {
            SceneManager.LoadScene("Open");
        }
    }
}
