/*
 * Shows the mastery reward from a fight and pours it into the selected champion's mastery XP over
 * 100 timed steps, drawing the XP bar and raising mastery levels as thresholds are crossed.
 * OnEnable loads the reward into valueToAdd. Update redraws the text and bar, checks for a
 * level-up and, once startCounting is true, starts CountScore, which moves the reward from
 * valueToAdd into masteryLevelXP. SwitchPanel hands over to the level panel.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using TMPro;

public class MasteryScoreCountup : MonoBehaviour
{
    public bool startCounting;
    /// <summary>
    /// Reward not yet moved into mastery XP; the score text shows it, so it counts down as XP
    /// rises.
    /// </summary>
    public float valueToAdd;
    public float currentValue;
    /// <summary>
    /// Seconds between each of the 100 transfer steps, so a full count takes about 100 times this.
    /// </summary>
    public float waitTime;
    public TextMeshProUGUI scoreText;
    public TextMeshProUGUI championNameText;
    public Image championImage;
    public Image masteryFillImage;
    public GameObject levelGO;
    private bool corIsStarted;

    void OnEnable()
    {
        // Read on every enable, so reopening the panel reloads the full reward from the fight
        // phase. Disabling the panel stops the count, so the next enable can start one again.
        corIsStarted = false;
        valueToAdd = champSelect.instance.fightPhaseScript.masteryReward;
    }

    void Start()
    {
        AudioManager.instance.StopAll();
        AudioManager.instance.Play("Stats screen music");
    }

    // Update is called once per frame
    void Update()
    {
        scoreText.text = valueToAdd.ToString("n0");
        championImage.sprite = champSelect.instance.fightPhaseScript.selectedChampion.mainShard.minImage;
        championNameText.text = champSelect.instance.fightPhaseScript.selectedChampion.mainShard.shardName;

        // Thresholds in masteryXPRequired are cumulative. At level 0 the bar is (1 + XP) /
        // masteryXPRequired[0], e.g. XP 49 with 100 required gives 0.5.
        if (champSelect.instance.fightPhaseScript.selectedChampion.mainShard.shardStat.masteryLevel <= 0)
        {
            masteryFillImage.fillAmount = (1f + champSelect.instance.fightPhaseScript.selectedChampion.mainShard.shardStat.masteryLevelXP) / PlayerStats.instance.masteryXPRequired[0];
        }
        else if (champSelect.instance.fightPhaseScript.selectedChampion.mainShard.shardStat.masteryLevel == 7)
        {
            masteryFillImage.fillAmount = 1f;
        }
        else
        {
           // Progress inside the current level: at level 2, with thresholds 300 and 600 and XP
           // 449, (1 + 449 - 300) / (600 - 300) = 0.5.
           masteryFillImage.fillAmount = (1f + champSelect.instance.fightPhaseScript.selectedChampion.mainShard.shardStat.masteryLevelXP - PlayerStats.instance.masteryXPRequired[champSelect.instance.fightPhaseScript.selectedChampion.mainShard.shardStat.masteryLevel - 1])/ (PlayerStats.instance.masteryXPRequired[champSelect.instance.fightPhaseScript.selectedChampion.mainShard.shardStat.masteryLevel] - PlayerStats.instance.masteryXPRequired[champSelect.instance.fightPhaseScript.selectedChampion.mainShard.shardStat.masteryLevel - 1]);
        }

        if (champSelect.instance.fightPhaseScript.selectedChampion.mainShard.shardStat.masteryLevel < 7)
        {
           // Only one level is gained per frame; XP that crosses two thresholds raises the second
           // level on the next frame. Each level grants one skill point and saves.
           if (champSelect.instance.fightPhaseScript.selectedChampion.mainShard.shardStat.masteryLevelXP >= PlayerStats.instance.masteryXPRequired[champSelect.instance.fightPhaseScript.selectedChampion.mainShard.shardStat.masteryLevel])
           {
            champSelect.instance.fightPhaseScript.selectedChampion.mainShard.shardStat.masteryLevel++;
            PlayerStats.instance.skillPoints++;

            SaveGameLoot.instance.SaveGame();
           }
        }

        if (startCounting)
        {
            if (corIsStarted == false) 
            {
                if (valueToAdd > 0)
                {
                    corIsStarted = true;
                    StartCoroutine(CountScore());
                }
            }

        }
    }

    IEnumerator CountScore()
    {
        // Each step is 1% of the reward, e.g. 250 gives 2.5 per step, so after 100 steps the whole
        // reward has moved into XP.
        float percent = valueToAdd / 100;
        for (int index = 0; index < 100; index++)
        {
            champSelect.instance.fightPhaseScript.selectedChampion.mainShard.shardStat.masteryLevelXP += percent;
            valueToAdd = valueToAdd - percent;
            yield return new WaitForSeconds(waitTime);
        }
        corIsStarted = false;
    }

    public void SwitchPanel()
    {
        levelGO.SetActive(true);
        this.gameObject.SetActive(false);
    }
}
