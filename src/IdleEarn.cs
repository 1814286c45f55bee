/*
 * Runs four independent idle timers, one per currency, that survive scene loads and pay a fixed
 * reward into the static Currency fields each time they fill. Every frame the timer lengths are
 * recomputed from rune levels in PlayerStats, so upgrades shorten running timers at once.
 * IdleEarnInterface reads these fields to draw progress.
 */
using UnityEngine;
using TMPro;

public class IdleEarn : MonoBehaviour
{
    public static IdleEarn instance;

    [Header("Starting stats")]
    public float maxBESeconds;
    public float maxOESeconds;
    public float maxKeySeconds;
    public float maxChestSeconds;

    [Header("Current stats")]
    public float BESeconds;
    public float OESeconds;
    public float keySeconds;
    public float chestSeconds;

    [Header("Time removal")]
    public float removeBESeconds;
    public float removeOESeconds;
    public float removeKeySeconds;
    public float removeChestSeconds;

    [Header("Rewards")]
    public int BEReward;
    public int OEReward;
    public int keyReward;
    public int chestReward;

    /// <summary>
    /// Keeps the first instance as the singleton; any later copy, such as one from reloading the
    /// scene that holds it, destroys itself.
    /// </summary>
    private void Awake()
    {
        if (instance != null)
        {
            Destroy(gameObject);
            return;
        }
        instance = this;
        DontDestroyOnLoad(gameObject);
    }

    private void Update()
    {
        // Each rune level shortens a timer: BE and OE by 1 s per level, key by 2 s and chest by 4
        // s. For example, key level 25 gives 300 - 50 = 250 s.
        maxBESeconds = 60 - PlayerStats.instance.runeStats.BEPerSecondLevel;
        maxOESeconds = 120 - PlayerStats.instance.runeStats.OEPerSecondLevel;
        maxKeySeconds = 300 - (PlayerStats.instance.runeStats.keyPerSecondLevel * 2);
        maxChestSeconds = 600 - (PlayerStats.instance.runeStats.chestPerSecondLevel * 4);

        BESeconds += Time.deltaTime;
        if (BESeconds >= maxBESeconds)
        {
            // Resetting to zero drops any overshoot past the limit, and at most one reward is paid
            // per timer per frame.
            BESeconds = 0;
            Currency.blueEssence += BEReward;
        }

        OESeconds += Time.deltaTime;
        if (OESeconds >= maxOESeconds)
        {
            OESeconds = 0;
            Currency.orangeEssence += OEReward;
        }

        keySeconds += Time.deltaTime;
        if (keySeconds >= maxKeySeconds)
        {
            keySeconds = 0;
            Currency.numberOfKeys += keyReward;
        }

        chestSeconds += Time.deltaTime;
        if (chestSeconds >= maxChestSeconds)
        {
            chestSeconds = 0;
            Currency.numberOfChests += chestReward;
        }
    }
}
