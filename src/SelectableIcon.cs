/*
 * Makes this icon's current sprite the player's summoner icon in PlayerStats.
 */
using UnityEngine;
using UnityEngine.UI;

public class SelectableIcon : MonoBehaviour
{
    public Image iconImage;

    public void SelectIcon()
    {
        PlayerStats.instance.summonerIcon = iconImage.sprite;
    }
}
