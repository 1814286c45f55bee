/*
 * Button handlers that load a scene by name: the main menu or the TF minigame.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class ClickSceneButtonControl : MonoBehaviour
{
    public void ToMainMenu()
    {
        SceneManager.LoadScene("Main");
    }

    public void ToTFMinigame()
    {
        SceneManager.LoadScene("TF Minigame");
    }
}
