/*
 * Spends skill points to raise four rune levels held on PlayerStats.instance.runeStats, each
 * capped at 50, and shows them as text. Update reads the same four fields that the button methods
 * change, so a click shows on the next frame. Each successful raise saves the game at once.
 */
using UnityEngine;
using TMPro;

public class GreenPanelIncrease : MonoBehaviour
{
    public TextMeshProUGUI[] runeLevelTexts;

    /// <summary>
    /// Expects runeLevelTexts to hold at least four entries, in the order OE, key, chest, BE.
    /// </summary>
    private void Update()
    {
        runeLevelTexts[0].text = PlayerStats.instance.runeStats.OEPerClickFillLevel.ToString() + "/50";
        runeLevelTexts[1].text = PlayerStats.instance.runeStats.keyPerClickFillLevel.ToString() + "/50";
        runeLevelTexts[2].text = PlayerStats.instance.runeStats.chestPerClickFillLevel.ToString() + "/50";
        runeLevelTexts[3].text = PlayerStats.instance.runeStats.BEPerClickFillLevel.ToString() + "/50";
    }

    public void IncreaseOEPerClickFillLevel()
    {
        // Both checks must pass. At level 50, or with no skill points, the click does nothing and
        // nothing is saved; otherwise one point buys one level.
        if (PlayerStats.instance.runeStats.OEPerClickFillLevel < 50 && PlayerStats.instance.skillPoints > 0)
        {
            PlayerStats.instance.runeStats.OEPerClickFillLevel += 1;
            PlayerStats.instance.skillPoints -= 1;
            SaveGameLoot.instance.SaveGame();
        }
    }

    public void IncreaseKeyPerClickFillLevel()
    {
        if (PlayerStats.instance.runeStats.keyPerClickFillLevel < 50 && PlayerStats.instance.skillPoints > 0)
        {
            PlayerStats.instance.runeStats.keyPerClickFillLevel += 1;
            PlayerStats.instance.skillPoints -= 1;
            SaveGameLoot.instance.SaveGame();
        }
    }

    public void IncreaseChestPerClickFillLevel()
    {
        if (PlayerStats.instance.runeStats.chestPerClickFillLevel < 50 && PlayerStats.instance.skillPoints > 0)
        {
            PlayerStats.instance.runeStats.chestPerClickFillLevel += 1;
            PlayerStats.instance.skillPoints -= 1;
            SaveGameLoot.instance.SaveGame();
        }
    }

    /// <summary>
    /// Raises BEPerClickFillLevel, the value shown in the fourth text, under the same cap and cost
    /// as the other three.
    /// </summary>
    public void IncreaseXPPerSecondLevel()
    {
        if (PlayerStats.instance.runeStats.BEPerClickFillLevel < 50 && PlayerStats.instance.skillPoints > 0)
        {
            PlayerStats.instance.runeStats.BEPerClickFillLevel += 1;
            PlayerStats.instance.skillPoints -= 1;
            SaveGameLoot.instance.SaveGame();
        }
    }
}
