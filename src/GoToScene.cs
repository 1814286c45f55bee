/*
 * Loads the named scene synchronously, replacing the scenes currently open.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class GoToScene : MonoBehaviour
{
    public void SwitchToScene(string scene)
    {
        SceneManager.LoadScene(scene);
    }
}
