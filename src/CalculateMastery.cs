/*
 * Shows the player's highest-mastery champion. One frame after start, a coroutine asks PlayerStats
 * for that shard, and Update redraws the panel from it every frame. While no shard is set, the
 * panel shows a zero total and the first background, and hides the level, flag and champion. Once
 * a shard is set, it shows the champion image, level badge, flag and the progress bar toward the
 * next level.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using TMPro;

public class CalculateMastery : MonoBehaviour
{
    public Sprite[] backgroundImages;
    public Sprite[] flagImages;

    public Image backroundImage;
    public Image masteryLevelImage;
    public Image masteryFillImage;
    public Image championImage;
    public Image flagImage;
    public TextMeshProUGUI totalMasteryText;

    public Sprite[] images;
    public Shard shard;
    // Start is called before the first frame update
    void Start()
    {
        StartCoroutine(FindHighestMastery());
    }

    // Update is called once per frame
    void Update()
    {
        if(shard == null)
        {
            masteryLevelImage.gameObject.SetActive(false);
            masteryFillImage.fillAmount = 0f;
            backroundImage.sprite = backgroundImages[0];
            totalMasteryText.text = "0";
            flagImage.gameObject.SetActive(false);
            championImage.transform.parent.gameObject.SetActive(false);
        }
        else
        {
            if (shard.shardStat.masteryLevel <= 0)
            {
                masteryFillImage.fillAmount = (1f + shard.shardStat.masteryLevelXP) / PlayerStats.instance.masteryXPRequired[0];

            }
            else
            {
                // Progress within the current level is the XP past the previous threshold, plus
                // one, divided by the span between the two thresholds. For level 1, XP 150 and
                // thresholds 100 and 300, this gives (1 + 150 - 100) / 200 = 0.255.
                masteryFillImage.fillAmount = (1f + shard.shardStat.masteryLevelXP - PlayerStats.instance.masteryXPRequired[shard.shardStat.masteryLevel - 1]) / (PlayerStats.instance.masteryXPRequired[shard.shardStat.masteryLevel] - PlayerStats.instance.masteryXPRequired[shard.shardStat.masteryLevel - 1]);
            }
            masteryLevelImage.gameObject.SetActive(true);
            flagImage.gameObject.SetActive(true);
            backroundImage.sprite = backgroundImages[1];
            totalMasteryText.text = PlayerStats.instance.totalMastery.ToString();
            championImage.transform.parent.gameObject.SetActive(true);
            championImage.sprite = shard.minImage;
            masteryLevelImage.sprite = images[shard.shardStat.masteryLevel];
            flagImage.sprite = flagImages[shard.shardStat.masteryLevel];
        }
    }

    IEnumerator FindHighestMastery()
    {
        // Waits one frame, so the lookup runs after every Start of the first frame; until then
        // Update takes the null branch and draws the empty panel.
        yield return null;
        shard = PlayerStats.instance.CalculateMastery();
    }
}
