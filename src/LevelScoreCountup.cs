/*
 * Counts a post-fight XP reward into the player's XP bar and levels the player up as the bar
 * fills. OnEnable reads the reward from the fight phase. Update starts the count once
 * startCounting is set and applies at most one level-up per frame, while CountScore moves the
 * reward across in steps.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using TMPro;
using UnityEngine.UI;

public class LevelScoreCountup : MonoBehaviour
{
    public bool startCounting;
    public float valueToAdd;
    public float currentValue;
    public float waitTime;
    public TextMeshProUGUI scoreText;
    public TextMeshProUGUI championNameText;
    public TextMeshProUGUI levelText;
    public Image levelFillImage;
    public GameObject beGO;
    bool corIsStarted = false;

    private void OnEnable()
    {
        // Disabling the panel stops the count, so the next enable can start one again.
        corIsStarted = false;
        valueToAdd = champSelect.instance.fightPhaseScript.xpReward;
    }

    private void Update()
    {
        levelText.text = "Level " + PlayerStats.instance.playerLevel.ToString();
        levelFillImage.fillAmount = PlayerStats.instance.playerXP / PlayerStats.instance.requiredXP;
        scoreText.text = valueToAdd.ToString("n0");
        championNameText.text = PlayerStats.playerName;
        // Overflow carries into the next level: 1200 XP against 1000 required leaves 200, adds one
        // level and one skill point, and saves.
        if (PlayerStats.instance.playerXP >= PlayerStats.instance.requiredXP)
        {
            PlayerStats.instance.playerXP -= PlayerStats.instance.requiredXP;
            PlayerStats.instance.playerLevel += 1;
            PlayerStats.instance.skillPoints += 1;
            SaveGameLoot.instance.SaveGame();
        }

        if (startCounting && !corIsStarted && valueToAdd > 0)
        {
            corIsStarted = true;
            StartCoroutine(CountScore());
        }
    }

    IEnumerator CountScore()
    {
        // Splits the reward into 100 equal steps with waitTime between them, so a reward of 500
        // moves 5 per step over 100 * waitTime seconds.
        float percent = valueToAdd/100;

        for (int i = 0; i < 100; i++)
        {
            PlayerStats.instance.playerXP += percent;
            valueToAdd -= percent;
            yield return new WaitForSeconds(waitTime);
        }
        corIsStarted = false;
    }

    public void SwitchPanel()
    {
        beGO.SetActive(true);
        gameObject.SetActive(false);
    }
}
