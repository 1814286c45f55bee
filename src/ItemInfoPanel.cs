/*
 * Fills a champion detail panel from championShard every frame and lets the player hold a button
 * to turn blue essence into mastery XP for that champion. EarnMasteryPoints and StopEarning
 * bracket the hold: the first sets a flag that Update acts on each frame, and the second clears
 * it, copies the new mastery values into the matching PlayerInventory entry and saves. Ownership
 * decides whether the unlock button is enabled and whether the mastery bar is drawn.
 */
using UnityEngine;
using UnityEngine.UI;
using TMPro;

public class ItemInfoPanel : MonoBehaviour
{
    public GameObject purchasePanelGO;
    public Image masteryFill;
    public TextMeshProUGUI masteryLevelText;
    public TextMeshProUGUI masteryXPText;
    public Image masteryImage;
    public TextMeshProUGUI championNameText;
    public TextMeshProUGUI championAlias;
    public TextMeshProUGUI championBio;
    public Button purchaseButton;
    public TextMeshProUGUI purchaseButtonText;
    public Image championImage;
    public Shard championShard;
    public float requiredXP;
    [Header("Champion stats")]
    public TextMeshProUGUI damageType;
    public Image typeImage;
    public Image styleCursor;
    public Image difficultyImage;
    public Image topStatImage;
    public Image topLeftStatImage;
    public Image topRightStatImage;
    public Image bottomLeftStatImage;
    public Image bottomRightStatImage;
    [Header("Champion stat images")]
    public Sprite[] typeImages;
    public Sprite[] difficultyImages;
    public Sprite[] statImages;
    public static ItemInfoPanel instance;
    [Header("Panels")]
    public GameObject skinListGO;
    public GameObject overviewGO;

    /// <summary>
    /// isPressed is set by EarnMasteryPoints and cleared by StopEarning; amountToAdd is the essence
    /// spent on each frame while it is set.
    /// </summary>
    bool isPressed;
    float amountToAdd;
    public float xpMultiplier = 1;

    private void Awake()
    {
        // Each Awake overwrites the static reference, so the last panel to wake is the one that
        // other scripts reach.
        instance = this;
    }

    private void Update()
    {
        if (!skinListGO.activeInHierarchy)
        {
            SetStats();
        }

        // Only the first role picks the type icon; a role not listed here leaves the previous
        // sprite in place.
        switch (championShard.roles[0])
        {
            case "assassin":
                typeImage.sprite = typeImages[0];
                break;
            case "fighter":
                typeImage.sprite = typeImages[1];
                break;
            case "mage":
                typeImage.sprite = typeImages[2];
                break;
            case "marksman":
                typeImage.sprite = typeImages[3];
                break;
            case "support":
                typeImage.sprite = typeImages[4];
                break;
            case "tank":
                typeImage.sprite = typeImages[5];
                break;
        }

        championAlias.text = championShard.title;
        championBio.text = championShard.bio;

        // Difficulty is 1-based: difficulty 1 uses difficultyImages[0].
        difficultyImage.sprite = difficultyImages[championShard.difficulty - 1];
        damageType.text = championShard.damageType;

        // Styles 1 to 10 move the cursor in 7.55-unit steps from x = -13, so style n sits at -13 +
        // 7.55 * (n - 1); style 5, for example, sits at 17.2. Any other value leaves the cursor
        // where it was.
        switch (championShard.style)
        {
            case 1:
                styleCursor.transform.localPosition = new Vector3(-13, -20, 0);
                break;
            case 2:
                styleCursor.transform.localPosition = new Vector3(-5.45f, -20, 0);
                break;
            case 3:
                styleCursor.transform.localPosition = new Vector3(2.10f, -20, 0);
                break;
            case 4:
                styleCursor.transform.localPosition = new Vector3(9.65f, -20, 0);
                break;
            case 5:
                styleCursor.transform.localPosition = new Vector3(17.2f, -20, 0);
                break;
            case 6:
                styleCursor.transform.localPosition = new Vector3(24.75f, -20, 0);
                break;
            case 7:
                styleCursor.transform.localPosition = new Vector3(32.3f, -20, 0);
                break;
            case 8:
                styleCursor.transform.localPosition = new Vector3(39.85f, -20, 0);
                break;
            case 9:
                styleCursor.transform.localPosition = new Vector3(47.4f, -20, 0);
                break;
            case 10:
                styleCursor.transform.localPosition = new Vector3(54.95f, -20, 0);
                break;
        }

        if (isPressed)
        {
            // Each frame with enough essence spends amountToAdd and then grows it by 0.05 plus 0.1
            // per mastery level. At level 2 the spend rises 1, 1.25, 1.5 and so on, so essence
            // drains faster the longer the button is held.
            if (Currency.blueEssence >= amountToAdd)
            {
                    Currency.blueEssence -= amountToAdd;
                    championShard.shardStat.masteryLevelXP += amountToAdd * (1 + (PlayerStats.instance.runeStats.moreMasteryLevel / 10));
                    amountToAdd += 0.05f + (championShard.shardStat.masteryLevel * 0.1f);
            } else
            {
                // When the next spend can't be afforded, it drops back to 1 if at least 1 essence
                // is left. Below that, the popup is requested again on every frame the button
                // stays held.
                if (Currency.blueEssence >= 1)
                {
                    amountToAdd = 1;
                } else
                {
                    GameManager.instance.ShowPopupWindow(new PopupInfo(1f, GameManager.instance.defaultImages[1], "You don't have enough essence", "Failed"));
                }
            }
        }

        // Unowned champions keep the unlock button active and skip the mastery bar, which keeps
        // its last fill.
        if (!championShard.shardStat.isOwned)
        {
            purchaseButton.interactable = true;
            purchaseButtonText.text = "Unlock";
        } else
        {
            purchaseButton.interactable = false;
            purchaseButtonText.text = "Owned";

            if (championShard.shardStat.masteryLevel < 7)
            {
                // requiredXP is only stored here; the bar below measures against
                // PlayerStats.masteryXPRequired. Level 2 with multiplier 1 gives (1 + 2) * 2000 =
                // 6000.
                requiredXP = (1 + championShard.shardStat.masteryLevel) * 2000 * xpMultiplier;

                if (championShard.shardStat.masteryLevel <= 0)
                {
                    masteryFill.fillAmount = ((1 + championShard.shardStat.masteryLevelXP) / PlayerStats.instance.masteryXPRequired[0]);
                }
                else
                {
                    // Above level 0, the bar shows progress between the previous and current
                    // thresholds. With thresholds 1800 and 6000 at level 1 and 3899 XP, it gives
                    // (3900 - 1800) / (6000 - 1800) = 0.5.
                    masteryFill.fillAmount = ((1 + championShard.shardStat.masteryLevelXP) - PlayerStats.instance.masteryXPRequired[championShard.shardStat.masteryLevel - 1]) /
                    (PlayerStats.instance.masteryXPRequired[championShard.shardStat.masteryLevel] - PlayerStats.instance.masteryXPRequired[championShard.shardStat.masteryLevel - 1]);
                }
            } else
            {
                // Level 7 and above always shows a full bar.
                masteryFill.fillAmount = 1;
            }
        }

        masteryLevelText.text = championShard.shardStat.masteryLevel.ToString("n0");
        masteryXPText.text = championShard.shardStat.masteryLevelXP.ToString("n0");
        championImage.sprite = championShard.image;
        championNameText.text = championShard.shardName;
        // masteryImagesWOBorder is indexed directly by mastery level, so it needs an entry for
        // every level from 0 up.
        masteryImage.sprite = test.instance.masteryImagesWOBorder[championShard.shardStat.masteryLevel];
    }

    /// <summary>
    /// Each of the five stats is either 0, which hides its icon behind the transparent sprite, or
    /// n, which shows statImages[n - 1]; durability 3, for example, uses statImages[2].
    /// </summary>
    public void SetStats()
    {
        if (championShard.champStats.damage == 0)
        {
            topStatImage.sprite = GameManager.instance.transparentTexture;
        }
        else
        {
            topStatImage.sprite = statImages[championShard.champStats.damage - 1];
        }

        if (championShard.champStats.utility == 0)
        {
            topLeftStatImage.sprite = GameManager.instance.transparentTexture;
        }
        else
        {
            topLeftStatImage.sprite = statImages[championShard.champStats.utility - 1];
        }

        if (championShard.champStats.durability == 0)
        {
            topRightStatImage.sprite = GameManager.instance.transparentTexture;
        }
        else
        {
            topRightStatImage.sprite = statImages[championShard.champStats.durability - 1];
        }

        if (championShard.champStats.mobility == 0)
        {
            bottomLeftStatImage.sprite = GameManager.instance.transparentTexture;
        }
        else
        {
            bottomLeftStatImage.sprite = statImages[championShard.champStats.mobility - 1];
        }

        if (championShard.champStats.crowdControl == 0)
        {
            bottomRightStatImage.sprite = GameManager.instance.transparentTexture;
        }
        else
        {
            bottomRightStatImage.sprite = statImages[championShard.champStats.crowdControl - 1];
        }
    }

    public void ClosePanel()
    {
        // Hides the skin list together with the panel; overviewGO is left unchanged.
        skinListGO.SetActive(false);
        gameObject.SetActive(false);
    }

    public void EarnMasteryPoints()
    {
        isPressed = true;
    }

    public void StopEarning()
    {
        isPressed = false;

        // Matches by object name and updates only the first match. If nothing matches, the
        // inventory stays as it was, but the game is still saved.
        for (int i = 0; i < PlayerInventory.instance.playerInventoryChampions.Count; i++)
        {
            if (PlayerInventory.instance.playerInventoryChampions[i].shardObject.name == championShard.name)
            {
                PlayerInventory.instance.playerInventoryChampions[i].shardObject.shardStat.masteryLevel = championShard.shardStat.masteryLevel;
                PlayerInventory.instance.playerInventoryChampions[i].shardObject.shardStat.masteryLevelXP = championShard.shardStat.masteryLevelXP;
                break;
            }
        }
        // Saving comes after the copy, so the stored data includes the XP gained during the hold.
        // amountToAdd resets to 1 so the next hold starts from the lowest spend.
        SaveGameLoot.instance.SaveGame();
        amountToAdd = 1;
    }

    /// <summary>
    /// Shows either the skin list or the overview, never both; Update skips SetStats while the skin
    /// list is active.
    /// </summary>
    public void SkinList(bool trueOrFalse)
    {
        skinListGO.SetActive(trueOrFalse);
        overviewGO.SetActive(!trueOrFalse);
    }
}
