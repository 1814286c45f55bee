/*
 * Rune upgrade panel that shows the four rune levels out of 50 each frame. Each button method
 * spends one skill point to raise one rune by a level and then saves. Skill points are also
 * granted by mastery level-ups in MasteryScoreCountup.
 */
using UnityEngine;
using TMPro;

public class OrangePanelIncrease : MonoBehaviour
{

    public TextMeshProUGUI[] runeLevelTexts;
    
    // Update is called once per frame
    void Update()
    {
        // Texts 0 to 3 follow the order moreOE, moreBE, moreXP, moreMastery, the same order as the
        // four button methods.
        runeLevelTexts[0].text = PlayerStats.instance.runeStats.moreOELevel.ToString()+ "/50";
        runeLevelTexts[1].text = PlayerStats.instance.runeStats.moreBELevel.ToString()+ "/50";
        runeLevelTexts[2].text = PlayerStats.instance.runeStats.moreXPLevel.ToString()+ "/50";
        runeLevelTexts[3].text = PlayerStats.instance.runeStats.moreMasteryLevel.ToString()+ "/50";
    }

    public void IncreaseMoreOE()
    {
        // Nothing changes and nothing is saved when the rune is already at 50 or no skill points
        // are left; the other three methods follow the same rule for their own rune.
        if (PlayerStats.instance.runeStats.moreOELevel < 50 && PlayerStats.instance.skillPoints > 0)
        {
            PlayerStats.instance.runeStats.moreOELevel++;


            PlayerStats.instance.skillPoints--;
            SaveGameLoot.instance.SaveGame();
        }
    }

    public void IncreaseMoreBE()
    {
       if (PlayerStats.instance.runeStats.moreBELevel < 50 && PlayerStats.instance.skillPoints > 0)
        {
            PlayerStats.instance.runeStats.moreBELevel++;


            PlayerStats.instance.skillPoints--;
            SaveGameLoot.instance.SaveGame();
        }
    }

    public void IncreaseMoreXP()
    {
        if (PlayerStats.instance.runeStats.moreXPLevel < 50 && PlayerStats.instance.skillPoints > 0)
        {
            PlayerStats.instance.runeStats.moreXPLevel++;


            PlayerStats.instance.skillPoints--;
            SaveGameLoot.instance.SaveGame();
        }
    }

    public void IncreaseMoreMastery()
    {
        if (PlayerStats.instance.runeStats.moreMasteryLevel < 50 && PlayerStats.instance.skillPoints > 0)
        {
            PlayerStats.instance.runeStats.moreMasteryLevel++;


            PlayerStats.instance.skillPoints--;
            SaveGameLoot.instance.SaveGame();
        }
    }
}
