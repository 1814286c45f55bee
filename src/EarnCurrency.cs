/*
 * Turns each click into Blue Essence, XP and idle-timer progress, scaled by a click multiplier
 * that grows per click and decays after a pause. Update redraws the multiplier UI, counts down the
 * decay timer and recomputes the shared rewardAmount every frame. EarnBE reads that amount, then
 * raises the multiplier and restarts the timer. Once the timer reaches zero, the multiplierDecay
 * coroutine lowers the multiplier in steps until another click resets the timer.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using TMPro;

public class EarnCurrency : MonoBehaviour
{
    /// <summary>
    /// Static and rebuilt every frame as BEPerClick times multiplier, so a click pays at the
    /// multiplier from the last Update.
    /// </summary>
    public static float rewardAmount;
    public float BEPerClick;
    public int XPPerClick;
    public float maxMultiplier;

    [Header("Timer")]
    public float timerLeft;
    public float startMultiplier = 1f;
    public float multiplier = 1f;
    public float multiplierGainPerClick = 0.01f;
    public float timeToWaitForDecay = 1f;
    public float timeBetweenDecays = 0.1f;
    public float decayAmount = 0.05f;
    /// <summary>
    /// Lets only one multiplierDecay coroutine run at a time; the coroutine clears it when it
    /// finishes.
    /// </summary>
    bool isStarted;


    [Header("Interface")]
    public TextMeshProUGUI multiplierText;
    public Image multiplierCircle;

    [Header("Others")]
    public GameObject rewardPrefab;
    void Start()
    {
        multiplier = startMultiplier;
        timerLeft = timeToWaitForDecay;

    }

    void Update()
    {
        multiplierText.text = multiplier.ToString("n2");
        // Shows progress from start to max; for example, start 1, max 2 and multiplier 1.5 give a
        // half-filled circle.
        multiplierCircle.fillAmount = (multiplier - startMultiplier) / (maxMultiplier - startMultiplier);

        timerLeft -= Time.deltaTime;

        // The timer keeps falling below zero until a click resets it, so decay steps repeat about
        // every timeBetweenDecays seconds.
        if (timerLeft <= 0 && isStarted == false)
        {
            StartCoroutine(multiplierDecay());
            isStarted = true;
        }

        rewardAmount = BEPerClick * multiplier;
    }

    public void EarnBE()
    {
        FillIdle();

        EarnXP();

        ChanceForCurrency();

        Currency.blueEssence += rewardAmount;
        AudioManager.instance.Play("Button click 2");

        // Caps at maxMultiplier; for example, 1.99 plus 0.01 with a max of 2 lands exactly on 2.
        if (multiplier + multiplierGainPerClick >= maxMultiplier)
            multiplier = maxMultiplier;
        else
            multiplier += multiplierGainPerClick;

        // Each click postpones decay by a full timeToWaitForDecay.
        timerLeft = timeToWaitForDecay;

        GameObject rG = Instantiate(rewardPrefab);
        rG.transform.SetParent(transform.parent.gameObject.transform, false);
        // Shows the amount paid, truncated to an int. For example, 10 per click at 1.50 pays and
        // shows 15.
        rG.GetComponent<PopupText>().rewardNum = (int)rewardAmount;

        SaveGameLoot.instance.SaveGame();
    }

    public void EarnXP()
    {
        PlayerStats.instance.playerXP += XPPerClick;
    }

    public void ChanceForCurrency()
    {
    }

    /// <summary>
    /// Takes one decay step and waits timeBetweenDecays before allowing the next start. The
    /// multiplier never drops below startMultiplier: 1.03 minus 0.05 gives 0.98, so it is set to 1.
    /// </summary>
    IEnumerator multiplierDecay()
    {
        if (timerLeft > 0)
            yield return null;
        else
        {
            if (multiplier - decayAmount > startMultiplier)
                multiplier -= decayAmount;
            else
                multiplier = startMultiplier;
        }
        yield return new WaitForSeconds(timeBetweenDecays);
        isStarted = false;
    }

    void FillIdle()
    {
        // Each rune fill level adds a fraction of a second per click; for example, level 5 adds
        // 0.1 BE seconds.
        IdleEarn.instance.BESeconds +=
            PlayerStats.instance.runeStats.BEPerClickFillLevel / 50f;

        IdleEarn.instance.OESeconds +=
            PlayerStats.instance.runeStats.OEPerClickFillLevel / 25f;

        IdleEarn.instance.keySeconds +=
            PlayerStats.instance.runeStats.keyPerClickFillLevel / 10f;

        IdleEarn.instance.chestSeconds +=
            PlayerStats.instance.runeStats.chestPerClickFillLevel / 10f;


    }


}
