/*
 * Keeps one collection entry in step with its champion shard's ownership and mastery, levelling
 * mastery up once enough XP is stored and opening the shared info panel on request.
 */
using TMPro;
using UnityEngine;
using UnityEngine.UI;

public class CollectionItem : MonoBehaviour {
    public Shard shardObject;
    public TextMeshProUGUI championNameText;
    public Image masteryImage;

    public int requiredXP;

    void Start() {
        championNameText.text = shardObject.shardName;
    }

    void Update() {
        

        // At most one level is gained per frame, up to level 7; each gain grants a skill point,
        // shows a popup with the new level's image and saves.
        if (shardObject.shardStat.isOwned && shardObject.shardStat.masteryLevel < 7) {
            if (shardObject.shardStat.masteryLevelXP >= PlayerStats.instance.masteryXPRequired[shardObject.shardStat.masteryLevel]) {
                shardObject.shardStat.masteryLevel++;
                PlayerStats.instance.skillPoints++;
                GameManager.instance.ShowPopupWindow(new PopupInfo(3, test.instance.masteryImagesWOBorder[shardObject.shardStat.masteryLevel],
                   "You reached level " + shardObject.shardStat.masteryLevel + " mastery on " + shardObject.shardName, "Mastery"));
                SaveGameLoot.instance.SaveGame();
            }
            
        }

        // Unowned champions show image 8; owned ones show the image for their level, 0 to 7.
        if (!shardObject.shardStat.isOwned) {
            masteryImage.sprite = test.instance.masteryImages[8];
        } else {
            masteryImage.sprite = test.instance.masteryImages[shardObject.shardStat.masteryLevel];
        }
    }

    public void ShowInfoPanel() {
        test.instance.itemInfoPanelGO.SetActive(true);
        ItemInfoPanel infoPanel = test.instance.itemInfoPanelGO.GetComponent<ItemInfoPanel>();

        infoPanel.championShard = shardObject;
    }
}
