/*
 * Builds the skin inventory grid once at Start. For each skin in PlayerInventory it adds a border
 * under this object and puts the skin image inside it. It adds a rarity overlay for Epic,
 * Legendary or Ultimate skins and a legacy overlay when the shard is flagged. It then copies the
 * shard's name, rarity, legacy flag, owned count, texture and RP price into the image's SkinInfo,
 * which OnSkinImageClick and Disenchant later read.
 */
using UnityEngine;
using UnityEngine.UI;

public class DisplayInventory : MonoBehaviour
{
    public PlayerInventory playerInventoryScript;

    public RawImage imagePrefab;
    public RawImage borderImage;

    [Header("Rarity images")]
    public RawImage epicSkinImage;
    public RawImage legendarySkinImage;
    public RawImage ultimateSkinImage;
    public RawImage legacyImage;

    void Awake()
    {
        // Looked up in Awake so the reference is already set when Start builds the grid.
        playerInventoryScript = FindObjectOfType<PlayerInventory>();
    }

    public void Start()
    {
        for(int i = 0; i < playerInventoryScript.playerInventorySkins.Count; i++)
        {
            RawImage border = Instantiate(borderImage);
            border.transform.SetParent(gameObject.transform);
            // SetParent keeps the world transform by default, which can leave the child rescaled
            // under the layout, so scale is reset to 1 after parenting.
            border.transform.localScale = new Vector3(1f, 1f, 1f);

            RawImage inventoryImage = Instantiate(imagePrefab);
            inventoryImage.transform.SetParent(border.transform);
            inventoryImage.transform.localScale = new Vector3(1f, 1f, 1f);
            inventoryImage.texture = playerInventoryScript.playerInventorySkins[i].shardObject.image.texture;

            // Common skins, and any rarity name not listed, get no overlay.
            switch(playerInventoryScript.playerInventorySkins[i].shardObject.rarity.ToString())
            {
                case "Epic":
                    RawImage epic = Instantiate(epicSkinImage, inventoryImage.transform);
                    epic.transform.localScale = new Vector3(1f, 1f, 1f);
                    break;
                case "Legendary":
                    RawImage legendary = Instantiate(legendarySkinImage, inventoryImage.transform);
                    legendary.transform.localScale = new Vector3(1f, 1f, 1f);
                    break;
                case "Ultimate":
                    RawImage ultimate = Instantiate(ultimateSkinImage, inventoryImage.transform);
                    ultimate.transform.localScale = new Vector3(1f, 1f, 1f);
                    break;
            }

            if (playerInventoryScript.playerInventorySkins[i].shardObject.isLegacy)
            {
                Instantiate(legacyImage, inventoryImage.transform);
            }

            // The image prefab is expected to carry a SkinInfo component; without one this returns
            // null and the assignments below fail.
            SkinInfo skinInfoPanel = inventoryImage.GetComponent<SkinInfo>();
            skinInfoPanel.skinName = playerInventoryScript.playerInventorySkins[i].shardObject.shardName;
            skinInfoPanel.rarity = playerInventoryScript.playerInventorySkins[i].shardObject.rarity.ToString();
            skinInfoPanel.isLegacy = playerInventoryScript.playerInventorySkins[i].shardObject.isLegacy;
            // The owned count is copied once here and is not refreshed, so it reflects the count
            // when the scene was built.
            skinInfoPanel.numTimesOwned = playerInventoryScript.playerInventorySkins[i].shardObject.shardStat.shardsOwned;
            skinInfoPanel.image = playerInventoryScript.playerInventorySkins[i].shardObject.image.texture;
            skinInfoPanel.RPPrice = playerInventoryScript.playerInventorySkins[i].shardObject.RPPrice;
        }
    }
}
