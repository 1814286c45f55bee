/*
 * Fills the post-match stats screen. On start it writes the mode name, the player name, the
 * champion image and the reward amounts taken from the fight phase, then saves through
 * SaveGameLoot. Every frame it recomputes the mastery and level progress bars from the selected
 * champion's shard stats and the XP tables in PlayerStats. ModeSelect, champSelect, PlayerStats
 * and SaveGameLoot instances must already exist when this starts.
 */
using UnityEngine;
using UnityEngine.UI;
using TMPro;
using UnityEngine.SceneManagement;
using UnityEngine.Advertisements;


public class StatsScreen : MonoBehaviour
{
    /// <summary>
    /// UI elements
    /// </summary>
    ////////// Images //////////
    [Header("Images")]
    public Image masteryCircleImage;
    public Image summonerIconImage;
    public Image allyPlayerChampionImage;
    public Image enemyPlayerChampionImage;
    public Image masteryFillImage;
    public Image levelFillImage;
    public Image masteryBorderImage;
    /// <summary>
    /// Indexed directly by mastery level in Update, so it needs an entry for every level that can
    /// occur, up to 7.
    /// </summary>
    public Sprite[] masteryImages;
    ////////// Reward //////////
    [Header("Rewards")]
    public TextMeshProUGUI masteryRewardText;
    public TextMeshProUGUI levelRewardText;
    public TextMeshProUGUI blueEssenceRewardText;
    public TextMeshProUGUI totalBlueEssenceText;
    public TextMeshProUGUI levelText;

    ////////// Team stats //////////
    [Header("Team stats")]
    public TextMeshProUGUI allyTeamDestroyedText;
    public TextMeshProUGUI allyTeamClicksText;
    public TextMeshProUGUI allyTeamUsernameText;
    
    public TextMeshProUGUI enemyTeamDestroyedText;
    public TextMeshProUGUI enemyTeamClicksText;

    ////////// Top bar //////////
    [Header("Top bar")]
    public TextMeshProUGUI modeText, timeText, isVictoryText;

    ////////// Others //////////
    [Header("Others")]
    public float levelReward;
    public float masteryReward;
    public float blueEssenceReward;

    private void OnEnable()
    {        
    }

    // Start is called before the first frame update
    void Start()
    {
        // Change mode text
        if (ModeSelect.instance.mode == 0)
            modeText.text = "Normal";        
        else
            modeText.text = "Ranked";
        // Change ally team username
        allyTeamUsernameText.text = PlayerStats.playerName;
        // Change mastery image and player champion image
        masteryCircleImage.sprite = champSelect.instance.fightPhaseScript.selectedChampion.mainShard.minImage;
        allyPlayerChampionImage.sprite = champSelect.instance.fightPhaseScript.selectedChampion.mainShard.minImage;
        // Change rewards text
        levelReward = champSelect.instance.fightPhaseScript.xpReward;
        // The rewards are read from the fight phase once, at start; the screen does not refresh
        // them later.
        masteryReward = champSelect.instance.fightPhaseScript.masteryReward;
        blueEssenceReward = champSelect.instance.fightPhaseScript.beReward;
        
        // The "n0" format gives whole numbers with group separators. For example, 1234.6 shows as
        // 1,235 under an English culture.
        levelRewardText.text = levelReward.ToString("n0");
        masteryRewardText.text = masteryReward.ToString("n0");
        blueEssenceRewardText.text = blueEssenceReward.ToString("n0");
        totalBlueEssenceText.text = Currency.blueEssence.ToString("n0");

        // Saves the current player state to disk as soon as the screen starts.
        SaveGameLoot.instance.SaveGame();
    }

    // Update is called once per frame
    void Update()
    {
        // Read again every frame, so the bars follow any change to the shard's mastery values.
        var shardStat = champSelect.instance.fightPhaseScript.selectedChampion.mainShard.shardStat;
        // Update mastery UI
        if (shardStat.masteryLevel <= 0)
        {
            // At level 0 or below, progress is (1 + XP) divided by the first threshold. For
            // example, XP 49 with a threshold of 100 gives 0.5.
            masteryFillImage.fillAmount = (1f + shardStat.masteryLevelXP) / PlayerStats.instance.masteryXPRequired[0];
        }
        else if (shardStat.masteryLevel == 7)
        {
            // Level 7 is treated as the top level and always shows a full bar.
            masteryFillImage.fillAmount = 1f;
        }
        else
        {
            // Middle levels measure progress between the previous and the current threshold. For
            // example, level 2 with thresholds 100 and 300 and XP 199 gives (1 + 199 - 100) / 200
            // = 0.5. masteryXPRequired needs an entry at index masteryLevel.
            masteryFillImage.fillAmount = (1f + shardStat.masteryLevelXP - PlayerStats.instance.masteryXPRequired[shardStat.masteryLevel - 1])
                / (PlayerStats.instance.masteryXPRequired[shardStat.masteryLevel] - PlayerStats.instance.masteryXPRequired[shardStat.masteryLevel - 1]);
        }
        // Update level
        levelText.text = "Level " + PlayerStats.instance.playerLevel.ToString();
        // The level bar is XP divided by requiredXP, and Image clamps fillAmount to the range 0 to
        // 1.
        levelFillImage.fillAmount = PlayerStats.instance.playerXP / PlayerStats.instance.requiredXP;
        // Update mastery border
        masteryBorderImage.sprite = masteryImages[shardStat.masteryLevel];
    }
}
