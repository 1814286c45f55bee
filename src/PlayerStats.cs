/*
 * Keeps the player's persistent stats in a single instance that survives scene loads. Every frame
 * Update recomputes the XP needed for the next level from the current level and
 * xpNeededMultiplier. When the XP is reached, it levels up, grants a skill point, shows a popup
 * and saves. CalculateMastery sums mastery levels over the inventory's champions and picks the
 * owned shard with the most mastery XP.
 */
using TMPro;
using UnityEngine;


public class PlayerStats : MonoBehaviour
{
    /// <summary>
    /// Set by the first Awake; any later copy destroys its own GameObject.
    /// </summary>
    public static PlayerStats instance;
    public static string playerName = string.Empty;

    public RuneStats runeStats;
    public Ranking playerRankingStats;

    public string summonerIconName;
    public Sprite summonerIcon;
    public int skillPoints;
    /// <summary>
    /// Holds progress toward the next level; the leftover after a level-up stays here.
    /// </summary>
    public float playerXP = 0;
    public float requiredXP;
    public int totalMastery;

    public int[] masteryXPRequired;

    [Header("MAIN GAME STATS")]
    public int numberOfChampions;
    public int numberOfCommon;
    public int numberOfEpic;
    public int numberOfLegendary;
    public int numberOfUltimate;

    public int numberOfSummonerIcons;
    public int maxRound;

    [Header("Multipliers")]
    public float xpNeededMultiplier;
    public int playerLevel = 1;

    void Awake()
    {
        if (instance != null)
        {
            Destroy(gameObject);
        }
        else
        {
            instance = this;
            DontDestroyOnLoad(gameObject);
        }
    }

    private void Update()
    {
        // The per-level XP factor grows with level bands; for example, level 10 with a multiplier
        // of 1.5 needs 10 × 50 × 1.5 = 750 XP.
        if (playerLevel < 30)
            requiredXP = playerLevel * 50 * xpNeededMultiplier;
        else if (playerLevel < 50)
            requiredXP = playerLevel * 75 * xpNeededMultiplier;
        else if (playerLevel < 50)
            requiredXP = playerLevel * 100 * xpNeededMultiplier;
        else if (playerLevel < 75)
            requiredXP = playerLevel * 125 * xpNeededMultiplier;
        else if (playerLevel < 100)
            requiredXP = playerLevel * 150 * xpNeededMultiplier;
        else if (playerLevel < 125)
            requiredXP = playerLevel * 175 * xpNeededMultiplier;
        else if (playerLevel < 150)
            requiredXP = playerLevel * 200 * xpNeededMultiplier;
        else if (playerLevel < 175)
            requiredXP = playerLevel * 225 * xpNeededMultiplier;
        else
            requiredXP = playerLevel * 230 * xpNeededMultiplier;


        // Only one level is gained per frame; if the leftover XP still covers the new requirement,
        // the next frame levels again.
        if (playerXP >= requiredXP)
        {
            playerXP = playerXP - requiredXP;
            playerLevel++;
            skillPoints++;

            GameManager.instance.ShowPopupWindow(new PopupInfo(2f, GameManager.instance.defaultImages[0], "Congratulations! You reached level " + playerLevel, "Levelled up"));


            SaveGameLoot.instance.SaveGame();
        }
    }

    /// <summary>
    /// Returns null when no owned shard has more than zero mastery XP. On a tie, the earlier shard
    /// in the list is kept.
    /// </summary>
    public Shard CalculateMastery()
    {
        Shard mostMasteredShard = null;
        float highestMasteryXP = 0;

        // Reset so repeated calls do not add onto the previous total. The total counts every
        // listed shard, owned or not.
        totalMastery = 0;

        for (int i = 0; i < PlayerInventory.instance.playerInventoryChampions.Count; i++)
        {
            //Count total mastery level in all shards
            // - for displaying it as a stat.
            totalMastery += PlayerInventory.instance.playerInventoryChampions[i].shardObject.shardStat.masteryLevel;

            //If the shard is owned & has more total mastery XP
            // - than the previous shard we set as most mastered.
            // - we set the new most mastered shard.
            if (PlayerInventory.instance.playerInventoryChampions[i].shardObject.shardStat.isOwned
                && PlayerInventory.instance.playerInventoryChampions[i].shardObject.shardStat.masteryLevelXP > highestMasteryXP)
            {
                highestMasteryXP = PlayerInventory.instance.playerInventoryChampions[i].shardObject.shardStat.masteryLevelXP;
                mostMasteredShard = PlayerInventory.instance.playerInventoryChampions[i].shardObject;
            }
        }

        return mostMasteredShard;
    }
}
