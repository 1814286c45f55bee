/*
 * Shows the blue essence reward on an end-of-fight panel and, once startCounting is set, moves
 * that reward into Currency.blueEssence over 100 steps. OnEnable reads the reward from the fight
 * phase script. Update refreshes both labels every frame. It starts the CountScore coroutine only
 * when no count is running and some reward is left.
 */
using System.Collections;
using System.Collections.Generic;
using TMPro;
using UnityEngine;
using UnityEngine.UI;

public class BEScoreCountup : MonoBehaviour
{
    public bool startCounting;
    public float valueToAdd;
    public float currentValue;
    public float waitTime;

    public TextMeshProUGUI scoreText;
    public TextMeshProUGUI totalBEText;

    public GameObject statScreenGO;

    private bool corIsStarted;

    private void OnEnable()
    {
        // Disabling the panel stops the count, so the next enable can start one again.
        corIsStarted = false;
        valueToAdd = champSelect.instance.fightPhaseScript.beReward;
    }

    // Update is called once per frame
    void Update()
    {
        scoreText.text = valueToAdd.ToString("n0");
        totalBEText.text = Currency.blueEssence.ToString("n0");
        if (startCounting && corIsStarted == false && valueToAdd > 0)
        {
            corIsStarted = true;
            StartCoroutine(CountScore());
        }
    }

    private IEnumerator CountScore()
    {
        // Each step moves one hundredth of the reward held at the start. For example, a reward of
        // 500 moves 5 per step, so the whole count takes about 100 × waitTime seconds.
        var percent = valueToAdd / 100f;
        for (int i = 0; i < 100; i++)
        {
            Currency.blueEssence += percent;
            valueToAdd -= percent;
            yield return new WaitForSeconds(waitTime);
        }
        corIsStarted = false;
    }

    /// <summary>
    /// Saves before the stat screen is shown, so the added essence is stored before this panel is
    /// hidden.
    /// </summary>
    public void SwitchPanel()
    {
        SaveGameLoot.instance.SaveGame();
        statScreenGO.SetActive(true);
        gameObject.SetActive(false);
    }
}
