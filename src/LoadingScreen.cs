/*
 * Shows a loading panel, then starts loading the named scene asynchronously. The last instance to
 * wake is the one reachable through instance.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public class LoadingScreen : MonoBehaviour
{
    public static LoadingScreen instance;
    public GameObject loadPanel;
    void Awake()
    {
        instance = this;
    }
    
    public void LoadScene(string sceneName)
    {
        loadPanel.SetActive(true);
        SceneManager.LoadSceneAsync(sceneName);
    }
}
