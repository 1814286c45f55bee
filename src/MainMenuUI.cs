/*
 * Keeps only the background music playing while the menu is enabled, and copies the player's name
 * and summoner icon into the menu every frame.
 */
using UnityEngine;
using TMPro;
using UnityEngine.UI;

public class MainMenuUI : MonoBehaviour
{
    public TextMeshProUGUI usernameText;
    public Image summonerIconImage;

    private void OnEnable()
    {
        AudioManager.instance.StopAllExcept("Background music");
        AudioManager.instance.PlayWithoutRestart("Background music");
    }

    private void Update()
    {
        summonerIconImage.sprite = PlayerStats.instance.summonerIcon;
        usernameText.text = PlayerStats.playerName;
    }
}
