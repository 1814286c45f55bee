/*
 * Drives the splash screen. Every frame, if a saved stats file exists, it reads the saved username
 * and shows it along with the current summoner icon. LoadProfile starts loading the Profile scene
 * in the background.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using TMPro;
using System.IO;

public class LoadSceneFromSplashScreen : MonoBehaviour
{
    public GameObject loadingEffect;

    public TextMeshProUGUI usernameText;

    public GameObject playerBorderGO;

    public Button playButton;

    public Image summoneIconImage;

    bool hasRegistered = false;

    private void Update()
    {
        SavedPlayerStats playerStats = null;

        // The file is read and parsed on every frame, not just once at start.
        if (File.Exists(Application.persistentDataPath + "/playerStats.sav"))
        {
            string loadPlayerStats = File.ReadAllText(Application.persistentDataPath + "/playerStats.sav");
            playerStats = JsonUtility.FromJson<SavedPlayerStats>(loadPlayerStats);
            PlayerStats.playerName = playerStats.username;
            // The icon comes from PlayerStats.instance, not from the saved file.
            summoneIconImage.sprite = PlayerStats.instance.summonerIcon;
        }
        
        // Runs even without a save file, showing whatever PlayerStats.playerName already holds.
        usernameText.text = PlayerStats.playerName;
    }

    public void LoadProfile()
    {
        // Disabled first so repeated clicks cannot start the load again.
        playButton.interactable = false;
        loadingEffect.SetActive(true);
        SceneManager.LoadSceneAsync("Profile");
    }
}
