/*
 * Fills the loot screen's four sections from the persistent PlayerInventory.instance when the
 * scene starts. Champion and summoner icon shards with at least one owned copy each become an
 * image with a border under their section. Skin shards do the same and also get a rarity overlay
 * for Epic, Legendary and Ultimate, plus a legacy overlay when flagged. Every capsule in the list
 * becomes a material entry, whatever its count. Each image gets its shard through an ItemInfo
 * component and each capsule entry gets its capsule through a Capsule component, so those
 * components know which item the entry stands for.
 */
using UnityEngine;
using UnityEngine.UI;

public class DisplayLoot : MonoBehaviour
{
    public GameObject championShardsGO;
    public GameObject skinShardsGO;
    public GameObject materialsGO;
    public GameObject iconShardsGO;

    public RawImage imagePrefab;
    public RawImage borderPrefab;
    public GameObject materialPrefab;

    [Header("Skin rarity image prefabs")]
    public RawImage epicImage;
    public RawImage legendaryImage;
    public RawImage ultimateImage;
    public RawImage legacy_image;

    void Start()
    {
        Display();
    }

    /// <summary>
    /// Public, so it can be called again, but it only adds entries; sections are not cleared first,
    /// so a second call shows every item twice.
    /// </summary>
    public void Display()
    {
        for (int i = 0; i < PlayerInventory.instance.playerInventoryChampions.Count; i++)
        {
            // Shards whose owned count has reached zero stay in the list but get no entry.
            if(PlayerInventory.instance.playerInventoryChampions[i].shardObject.shardStat.shardsOwned > 0)
            {
                RawImage createMe = Instantiate(imagePrefab);
                createMe.texture = PlayerInventory.instance.playerInventoryChampions[i].shardObject.image.texture;
                RawImage border = Instantiate(borderPrefab);
                // Passing false keeps the prefab's local position, rotation and scale instead of
                // preserving its world transform, so the border fits the image it is parented to.
                border.transform.SetParent(createMe.transform, false);
                // Parented after the border is attached, so the whole image and border group moves
                // into the section together.
                createMe.transform.SetParent(championShardsGO.transform, false);
                // Expects imagePrefab to carry an ItemInfo component.
                ItemInfo itemInfo = createMe.GetComponent<ItemInfo>();
                itemInfo.shardObject = PlayerInventory.instance.playerInventoryChampions[i].shardObject;
            }
        }

        // Same steps as the champion loop, for summoner icon shards placed in the icon section.
        for(int i = 0; i < PlayerInventory.instance.playerSummonerIcons.Count; i++)
        {
            if (PlayerInventory.instance.playerSummonerIcons[i].shardObject.shardStat.shardsOwned > 0)
            {
                RawImage createMe = Instantiate(imagePrefab);
                createMe.texture = PlayerInventory.instance.playerSummonerIcons[i].shardObject.image.texture;
                RawImage border = Instantiate(borderPrefab);
                border.transform.SetParent(createMe.transform, false);
                createMe.transform.SetParent(iconShardsGO.transform, false);
                ItemInfo itemInfo = createMe.GetComponent<ItemInfo>();
                itemInfo.shardObject = PlayerInventory.instance.playerSummonerIcons[i].shardObject;
            }
        }

        for(int i = 0; i < PlayerInventory.instance.playerInventorySkins.Count; i++)
        {
            // Reset each iteration and only filled inside a matching case, so a skin whose rarity
            // matches none of the four names creates nothing.
            RawImage createMe = null;
            RawImage border = null;
            RawImage rarityBorder = null;
            RawImage legacyBorder = null;
            ItemInfo itemInfo = null;

            if (PlayerInventory.instance.playerInventorySkins[i].shardObject.shardStat.shardsOwned > 0)
            {
                // The four cases build the same image and border; they differ only in the rarity
                // overlay, which Common skins lack.
                switch (PlayerInventory.instance.playerInventorySkins[i].shardObject.rarity.ToString())
                {
                    case "Epic":
                        createMe = Instantiate(imagePrefab);
                        createMe.texture = PlayerInventory.instance.playerInventorySkins[i].shardObject.image.texture;
                        border = Instantiate(borderPrefab);
                        // The rarity overlay becomes a child after the border, so it draws above
                        // the border, and both draw above the skin image itself.
                        rarityBorder = Instantiate(epicImage);
                        border.transform.SetParent(createMe.transform, false);
                        rarityBorder.transform.SetParent(createMe.transform, false);
                        createMe.transform.SetParent(skinShardsGO.transform, false);
                        itemInfo = createMe.GetComponent<ItemInfo>();
                        itemInfo.shardObject = PlayerInventory.instance.playerInventorySkins[i].shardObject;

                        // The legacy overlay is added last, so it draws on top of both the border
                        // and the rarity overlay.
                        if (PlayerInventory.instance.playerInventorySkins[i].shardObject.isLegacy)
                        {
                            legacyBorder = Instantiate(legacy_image);
                            legacyBorder.transform.SetParent(createMe.transform, false);
                        }
                        break;
                    case "Legendary":
                        createMe = Instantiate(imagePrefab);
                        createMe.texture = PlayerInventory.instance.playerInventorySkins[i].shardObject.image.texture;
                        border = Instantiate(borderPrefab);
                        rarityBorder = Instantiate(legendaryImage);
                        border.transform.SetParent(createMe.transform, false);
                        rarityBorder.transform.SetParent(createMe.transform, false);
                        createMe.transform.SetParent(skinShardsGO.transform, false);
                        itemInfo = createMe.GetComponent<ItemInfo>();
                        itemInfo.shardObject = PlayerInventory.instance.playerInventorySkins[i].shardObject;

                        if (PlayerInventory.instance.playerInventorySkins[i].shardObject.isLegacy)
                        {
                            legacyBorder = Instantiate(legacy_image);
                            legacyBorder.transform.SetParent(createMe.transform, false);
                        }
                        break;
                    case "Ultimate":
                        createMe = Instantiate(imagePrefab);
                        createMe.texture = PlayerInventory.instance.playerInventorySkins[i].shardObject.image.texture;
                        border = Instantiate(borderPrefab);
                        rarityBorder = Instantiate(ultimateImage);
                        border.transform.SetParent(createMe.transform, false);
                        rarityBorder.transform.SetParent(createMe.transform, false);
                        createMe.transform.SetParent(skinShardsGO.transform, false);
                        itemInfo = createMe.GetComponent<ItemInfo>();
                        itemInfo.shardObject = PlayerInventory.instance.playerInventorySkins[i].shardObject;

                        if (PlayerInventory.instance.playerInventorySkins[i].shardObject.isLegacy)
                        {
                            legacyBorder = Instantiate(legacy_image);
                            legacyBorder.transform.SetParent(createMe.transform, false);
                        }
                        break;
                    // Common skins get only the plain border, plus the legacy overlay when
                    // flagged.
                    case "Common":
                        createMe = Instantiate(imagePrefab);
                        createMe.texture = PlayerInventory.instance.playerInventorySkins[i].shardObject.image.texture;
                        border = Instantiate(borderPrefab);
                        border.transform.SetParent(createMe.transform, false);
                        createMe.transform.SetParent(skinShardsGO.transform, false);
                        itemInfo = createMe.GetComponent<ItemInfo>();
                        itemInfo.shardObject = PlayerInventory.instance.playerInventorySkins[i].shardObject;

                        if (PlayerInventory.instance.playerInventorySkins[i].shardObject.isLegacy)
                        {
                            legacyBorder = Instantiate(legacy_image);
                            legacyBorder.transform.SetParent(createMe.transform, false);
                        }
                        break;
                }
            }
        }

        // Capsules have no owned-count check; each list entry gets its own material entry, so
        // repeated capsules appear as separate items.
        for(int i = 0; i < PlayerInventory.instance.playerCapsules.Count; i++)
        {
            GameObject clone = Instantiate(materialPrefab);
            clone.transform.SetParent(materialsGO.transform, false);
            // Expects materialPrefab to carry a Capsule component, which receives the capsule at
            // this index.
            clone.GetComponent<Capsule>().capsuleToOpen = PlayerInventory.instance.playerCapsules[i];
        }
    }
}
