/*
 * Lets the player spend skill points on four per-second rune levels held in
 * PlayerStats.instance.runeStats, each capped at 50. Update rewrites the four level labels every
 * frame. So runeLevelTexts needs at least four entries, in the order BE, OE, key, chest. Each
 * Increase method raises its level by one only when the level is below 50 and at least one skill
 * point remains. It then spends one point and saves through SaveGameLoot.
 */
using TMPro;
using UnityEngine;
using UnityEngine.UI;

public class BluePanelIncrease : MonoBehaviour
{
    public TextMeshProUGUI[] runeLevelTexts;
    // Update is called once per frame
    void Update()
    {
        runeLevelTexts[0].text = PlayerStats.instance.runeStats.BEPerSecondLevel + "/50";
        runeLevelTexts[1].text = PlayerStats.instance.runeStats.OEPerSecondLevel + "/50";
        runeLevelTexts[2].text = PlayerStats.instance.runeStats.keyPerSecondLevel + "/50";
        runeLevelTexts[3].text = PlayerStats.instance.runeStats.chestPerSecondLevel + "/50";
    }

    public void IncreaseBEPerSecond()
    {
        // For example, at level 49 with 1 point the level becomes 50 and points become 0. After
        // that, further presses change nothing and do not save.
        if (PlayerStats.instance.runeStats.BEPerSecondLevel < 50 && PlayerStats.instance.skillPoints > 0)
        {
            PlayerStats.instance.runeStats.BEPerSecondLevel++;
            PlayerStats.instance.skillPoints -= 1;
            SaveGameLoot.instance.SaveGame();
        }
    }

    public void IncreaseOEPerSecond()
    {
        if (PlayerStats.instance.runeStats.OEPerSecondLevel < 50 && PlayerStats.instance.skillPoints > 0)
        {
            PlayerStats.instance.runeStats.OEPerSecondLevel++;
            PlayerStats.instance.skillPoints -= 1;
            SaveGameLoot.instance.SaveGame();
        }
    }

    public void IncreaseKeyPerSecondLevel()
    {
        if (PlayerStats.instance.runeStats.keyPerSecondLevel < 50 && PlayerStats.instance.skillPoints > 0)
        {
            PlayerStats.instance.runeStats.keyPerSecondLevel++;
            PlayerStats.instance.skillPoints -= 1;
            SaveGameLoot.instance.SaveGame();
        }
    }

    public void IncreaseChestPerSecondLevel()
    {
        if (PlayerStats.instance.runeStats.chestPerSecondLevel < 50 && PlayerStats.instance.skillPoints > 0)
        {
            PlayerStats.instance.runeStats.chestPerSecondLevel++;
            PlayerStats.instance.skillPoints -= 1;
            SaveGameLoot.instance.SaveGame();
        }
    }

}
