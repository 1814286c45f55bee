/*
 * Runs the chest-opening scene. OpenChest spends a chest and a key, then draws one shard or opens
 * the selected capsule. It then draws one extra shard per guaranteed-rarity token in Currency, and
 * every result is queued in shardsToAdd. Each draw loads a Shard asset from a rarity-named asset
 * bundle under StreamingAssets and unloads the bundle straight after. The first queued shard is
 * shown in the drawn panel, and AddShardToLoot credits it to the matching inventory list. For new
 * or zero-count entries it subscribes NewItem to the inventory event, and NewItem builds the UI
 * tile and saves.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public class OpenSceneButtonControl : MonoBehaviour
{
    [Header("Drawn champion panel")]
    public Image drawnChampionImage;
    public Image capsuleImage;
    public Text championName;
    public Text drawnRarity;
    public Image rarityImage;
    public Image legacyImage;
    public Animator anim;
    public Texture2D playerStartTexture;
    public GameObject openCaseBtn;
    public GameObject chestBulderVideoGO;
    public GameObject ContinueButton_btn;
    public GameObject preventionPanel;

    [Header("Menus")]
    public GameObject championShardsGO;
    public GameObject skinShardsGO;
    public GameObject wardShardsGO;
    public GameObject iconShardsGO;

    [Header("Prefabs")]
    public RawImage imagePrefab;
    public RawImage borderPrefab;
    public Sprite[] rarityImages;

    /// <summary>
    /// Index of the last random draw, reused by every draw method.
    /// </summary>
    public int rnum = 0;
    /// <summary>
    /// Last shard loaded by any draw; the panel and inventory code read shardsToAdd[0] instead.
    /// </summary>
    public Shard drawnChampion;
    /// <summary>
    /// Queue of drawn shards in draw order: the main draw first, then token or capsule results.
    /// Only index 0 is shown and credited by the methods here.
    /// </summary>
    public List<Shard> shardsToAdd;

    [Header("New item image prefabs")]
    public RawImage epicImage;
    public RawImage legendaryImage;
    public RawImage ultimateImage;
    public RawImage legacy_image;

    [Header("Capsule settings")]
    public OpenableCapsule capsuleToOpen;

    public static OpenSceneButtonControl instance;
    void Awake()
    {
        // The last instance to run Awake becomes the one other scripts reach through instance.
        instance = this;
    }

    public void ToMainMenu()
    {
        SceneManager.LoadScene("Main");
    }

    public void OpenChest()
    {
        // Needs at least one chest and one key; otherwise the click does nothing, with no sound or
        // animation.
        if (Currency.numberOfChests >= 1 && Currency.numberOfKeys >= 1)
        {
            ADManager.instance.chestsLeft = ADManager.instance.chestsLeft - 1;
            Currency.numberOfKeys -= 1;
            Currency.numberOfChests -= 1;
            // The main draw runs before the token draws, so in an empty queue it is the shard
            // shown and credited. With a capsule selected, this call opens the capsule instead of
            // rolling.
            OpenChest(0f, 100f);
            BonusShard();
            AudioManager.instance.Play("Open chest");
            anim.SetBool("isOpening", true);
            openCaseBtn.SetActive(false);
            // Started after the draws, which run synchronously, so a non-empty queue is shown at
            // once without waiting a frame.
            StartCoroutine(WaitForLoadedShard());
            // Counted only after a successful opening.
            Currency.chestsOpened += 1;
        }
    }

    IEnumerator WaitForLoadedShard()
    {
        // Polls once per frame until at least one shard is queued.
        while (shardsToAdd.Count <= 0)
        {
            yield return null;
        }
        SetDrawnShardInfo();
    }

    public void BonusShard()
    {
        // A chosen capsule is set aside, so the token draws are not capsule openings.
        OpenableCapsule capsule = capsuleToOpen;
        capsuleToOpen = null;
        if (Currency.gEpic > 0)
        {
            // i only counts iterations, so the loop runs once per token held at the start, and the
            // decrement leaves gEpic at 0. For example, 2 tokens give two draws between 91 and 95,
            // both inside the epic band.
            for (int i = Currency.gEpic; i > 0; i--)
            {
                OpenChest(91f, 95f);
                Currency.gEpic--;
            }
        }

        if (Currency.gLegendary > 0)
        {
            for (int i = Currency.gLegendary; i > 0; i--)
            {
                // The range 96 to 98 falls wholly inside the legendary band of OpenChest.
                OpenChest(96f, 98f);
                Currency.gLegendary--;
            }
        }

        if (Currency.gUltimate > 0)
        {
            for (int i = Currency.gUltimate; i > 0; i--)
            {
                // The range 99 to 100 falls wholly inside the ultimate band.
                OpenChest(99f, 100f);
                Currency.gUltimate--;
            }
        }
        // Restores the capsule so a later OpenChest can still open it.
        capsuleToOpen = capsule;
    }

    public void OpenChest(float minChance, float maxChance)
    {
        // Float Random.Range includes both ends. With the full 0 to 100 roll, the bands give
        // champion 40%, common 42%, icon 8%, epic 5%, legendary 3% and ultimate 2%.
        float rnd = Random.Range(minChance, maxChance);
        if (capsuleToOpen == null)
        {
            if (rnd <= 40f)
            {
                // Integer Random.Range excludes the maximum, so champion indices run from 0 to
                // numberOfChampions - 1, and so do the skins below. Icons start at 1.
                rnum = Random.Range(0, PlayerStats.instance.numberOfChampions);
                // Asset names follow "New shard " + index, so index 7 loads "New shard 7". Unity
                // will not load a bundle file that is still loaded, so each branch unloads it
                // again; Unload(false) keeps the loaded Shard usable.
                AssetBundle assetBundle = AssetBundle.LoadFromFile(Application.streamingAssetsPath + "/champions");
                drawnChampion = assetBundle.LoadAsset<Shard>("New shard " + rnum);
                shardsToAdd.Add(drawnChampion);
                Debug.Log(drawnChampion.shardName);
                assetBundle.Unload(false);
            }
            else if (rnd <= 82f)
            {
                rnum = Random.Range(0, PlayerStats.instance.numberOfCommon);
                AssetBundle assetBundle = AssetBundle.LoadFromFile(Application.streamingAssetsPath + "/common");
                drawnChampion = assetBundle.LoadAsset<Shard>("New shard " + rnum);
                shardsToAdd.Add(drawnChampion);
                Debug.Log("common " + drawnChampion.shardName);
                assetBundle.Unload(false);
            }
            else if (rnd <= 90f)
            {   //icons
                rnum = Random.Range(1, PlayerStats.instance.numberOfSummonerIcons);
                AssetBundle assetBundle = AssetBundle.LoadFromFile(Application.streamingAssetsPath + "/icon");
                drawnChampion = assetBundle.LoadAsset<Shard>("New shard " + rnum);
                shardsToAdd.Add(drawnChampion);
                Debug.Log("Icon " + drawnChampion.shardName);
                assetBundle.Unload(false);
            }
            else if (rnd <= 95f)
            {
                rnum = Random.Range(0, PlayerStats.instance.numberOfEpic);
                AssetBundle assetBundle = AssetBundle.LoadFromFile(Application.streamingAssetsPath + "/epic");
                drawnChampion = assetBundle.LoadAsset<Shard>("New shard " + rnum);
                shardsToAdd.Add(drawnChampion);
                Debug.Log("Epic " + drawnChampion.shardName);
                assetBundle.Unload(false);
            }
            else if (rnd <= 98f)
            {
                rnum = Random.Range(0, PlayerStats.instance.numberOfLegendary);
                AssetBundle assetBundle = AssetBundle.LoadFromFile(Application.streamingAssetsPath + "/legendary");
                drawnChampion = assetBundle.LoadAsset<Shard>("New shard " + rnum);
                shardsToAdd.Add(drawnChampion);
                Debug.Log("Legendary " + drawnChampion.shardName);
                assetBundle.Unload(false);
            }
            else if (rnd <= 100f)
            {
                rnum = Random.Range(0, PlayerStats.instance.numberOfUltimate);
                AssetBundle assetBundle = AssetBundle.LoadFromFile(Application.streamingAssetsPath + "/ultimate");
                drawnChampion = assetBundle.LoadAsset<Shard>("New shard " + rnum);
                shardsToAdd.Add(drawnChampion);
                Debug.Log("ultimate " + drawnChampion.shardName);
                assetBundle.Unload(false);
            }
        }
        else
        {
            // The min and max chances are ignored on this path; the capsule's own settings decide
            // the draws.
            OpenCapsule();
        }
    }

    public void OpenCapsule()
    {
        // Every guaranteed shard is loaded by name, in array order.
        for(int i = 0; i < capsuleToOpen.guaranteedShards.Length; i++)
        {
            AssetBundle assetBundle;
            if(capsuleToOpen.guaranteedShards[i].shardRarity == rarity.Champion)
            {
                assetBundle = AssetBundle.LoadFromFile(Application.streamingAssetsPath + "/champions");
                drawnChampion = assetBundle.LoadAsset<Shard>(capsuleToOpen.guaranteedShards[i].shardName);
            }
            else
            {
                // Non-champion bundles are named after the rarity in lower case, so Epic loads
                // "/epic"; champions use "/champions" instead.
                assetBundle = AssetBundle.LoadFromFile(Application.streamingAssetsPath + "/" + capsuleToOpen.guaranteedShards[i].shardRarity.ToString().ToLower());
                drawnChampion = assetBundle.LoadAsset<Shard>(capsuleToOpen.guaranteedShards[i].shardName);
            }

            shardsToAdd.Add(drawnChampion);
            assetBundle.Unload(false);
        }

        if (capsuleToOpen.chooseBetweenShards.Length > 0)
        {
            // Integer Range excludes the maximum, so exactly one entry from 0 to Length - 1 is
            // picked.
            int rndNumber = Random.Range(0, capsuleToOpen.chooseBetweenShards.Length);
            AssetBundle assetBundle;
            if (capsuleToOpen.chooseBetweenShards[rndNumber].shardRarity == rarity.Champion)
            {
                assetBundle = AssetBundle.LoadFromFile(Application.streamingAssetsPath + "/champions");
                drawnChampion = assetBundle.LoadAsset<Shard>(capsuleToOpen.chooseBetweenShards[rndNumber].shardName);
            }
            else
            {
                assetBundle = AssetBundle.LoadFromFile(Application.streamingAssetsPath + "/" + capsuleToOpen.chooseBetweenShards[rndNumber].shardRarity.ToString().ToLower());
                drawnChampion = assetBundle.LoadAsset<Shard>(capsuleToOpen.chooseBetweenShards[rndNumber].shardName);
            }
            shardsToAdd.Add(drawnChampion);
            assetBundle.Unload(false);
        }

        // A minPercent of -1 turns off the random roll. Otherwise the roll uses the same bands as
        // OpenChest, so a range of 91 to 100 can only give epic, legendary or ultimate.
        if(capsuleToOpen.minPercent != -1f)
        {
            float rnd = Random.Range(capsuleToOpen.minPercent, capsuleToOpen.maxPercent);
            AssetBundle assetBundle = null;
            if (rnd <= 40f)
            {
                rnum = Random.Range(0, PlayerStats.instance.numberOfChampions);
                assetBundle = AssetBundle.LoadFromFile(Application.streamingAssetsPath + "/champions");
                drawnChampion = assetBundle.LoadAsset<Shard>("New shard " + rnum);
                shardsToAdd.Add(drawnChampion);
                Debug.Log(drawnChampion.shardName);
                assetBundle.Unload(false);
            }
            else if (rnd <= 82f)
            {
                rnum = Random.Range(0, PlayerStats.instance.numberOfCommon);
                assetBundle = AssetBundle.LoadFromFile(Application.streamingAssetsPath + "/common");
                drawnChampion = assetBundle.LoadAsset<Shard>("New shard " + rnum);
                shardsToAdd.Add(drawnChampion);
                Debug.Log("common " + drawnChampion.shardName);
                assetBundle.Unload(false);
            }
            else if (rnd <= 90f)
            {//icons
                rnum = Random.Range(1, PlayerStats.instance.numberOfSummonerIcons);
                assetBundle = AssetBundle.LoadFromFile(Application.streamingAssetsPath + "/icon");
                drawnChampion = assetBundle.LoadAsset<Shard>("New shard " + rnum);
                shardsToAdd.Add(drawnChampion);
                Debug.Log("Icon " + drawnChampion.shardName);
                assetBundle.Unload(false);
            }
            else if (rnd <= 95f)
            {
                rnum = Random.Range(0, PlayerStats.instance.numberOfEpic);
                assetBundle = AssetBundle.LoadFromFile(Application.streamingAssetsPath + "/epic");
                drawnChampion = assetBundle.LoadAsset<Shard>("New shard " + rnum);
                shardsToAdd.Add(drawnChampion);
                Debug.Log("Epic " + drawnChampion.shardName);
                assetBundle.Unload(false);
            }
            else if (rnd <= 98f)
            {
                rnum = Random.Range(0, PlayerStats.instance.numberOfLegendary);
                assetBundle = AssetBundle.LoadFromFile(Application.streamingAssetsPath + "/legendary");
                drawnChampion = assetBundle.LoadAsset<Shard>("New shard " + rnum);
                shardsToAdd.Add(drawnChampion);
                Debug.Log("Legendary " + drawnChampion.shardName);
                assetBundle.Unload(false);
            }
            else if (rnd <= 100f)
            {
                rnum = Random.Range(0, PlayerStats.instance.numberOfUltimate);
                assetBundle = AssetBundle.LoadFromFile(Application.streamingAssetsPath + "/ultimate");
                drawnChampion = assetBundle.LoadAsset<Shard>("New shard " + rnum);
                shardsToAdd.Add(drawnChampion);
                Debug.Log("ultimate " + drawnChampion.shardName);
                assetBundle.Unload(false);
            }
        }
        
        // Shown once every capsule draw is queued.
        preventionPanel.SetActive(true);

        // Matches owned capsules by name and takes one from each match. An entry that reaches 0 is
        // removed and the game is saved, while a plain decrement is not saved here.
        for (int i = 0; i < PlayerInventory.instance.playerCapsules.Count; i++)
        {
            if(PlayerInventory.instance.playerCapsules[i].capsuleName == capsuleToOpen.capsuleName)
            {
                PlayerInventory.instance.playerCapsules[i].amountOwned--;
                if (PlayerInventory.instance.playerCapsules[i].amountOwned <= 0)
                {
                    PlayerInventory.instance.playerCapsules.RemoveAt(i);
                    SaveGameLoot.instance.SaveGame();
                }
            }
        }
    }

    //create new shard prefab based on the rarity
    public void NewItem()
    {
        // Builds one loot tile for shardsToAdd[0] when the inventory event fires, so it uses
        // whatever shard is first in the queue at that moment. Each tile is an image with the
        // shard texture, a border child and an ItemInfo pointing back to the shard.
        RawImage rawImage = null, rawBorder = null, rawIcon = null, legacyIcon = null;

        ItemInfo itemInfo = null;

        // Ward, icon and champion shards get only an image and a border, each under its own menu.
        // None of these names appear in the switch below, so exactly one tile is made per known
        // rarity.
        if (shardsToAdd[0].rarity.ToString() == "Ward")
        {
            rawImage = Instantiate(imagePrefab);
            rawBorder = Instantiate(borderPrefab);
            rawImage.texture = shardsToAdd[0].image.texture;
            // imagePrefab is expected to carry an ItemInfo, which links the tile back to its
            // shard.
            itemInfo = rawImage.GetComponent<ItemInfo>();
            itemInfo.shardObject = shardsToAdd[0];
            rawBorder.transform.SetParent(rawImage.transform, false);
            // SetParent with false keeps the prefab's local layout rather than its world position.
            rawImage.transform.SetParent(wardShardsGO.transform, false);
        }
        if (shardsToAdd[0].rarity.ToString() == "Icon")
        {
            rawImage = Instantiate(imagePrefab);
            rawBorder = Instantiate(borderPrefab);
            rawImage.texture = shardsToAdd[0].image.texture;
            itemInfo = rawImage.GetComponent<ItemInfo>();
            itemInfo.shardObject = shardsToAdd[0];
            rawBorder.transform.SetParent(rawImage.transform, false);
            rawImage.transform.SetParent(iconShardsGO.transform, false);
        }
        if (shardsToAdd[0].rarity.ToString() == "Champion")
        {
            rawImage = Instantiate(imagePrefab);
            rawBorder = Instantiate(borderPrefab);
            rawImage.texture = shardsToAdd[0].image.texture;
            itemInfo = rawImage.GetComponent<ItemInfo>();
            itemInfo.shardObject = shardsToAdd[0];
            rawBorder.transform.SetParent(rawImage.transform, false);
            rawImage.transform.SetParent(championShardsGO.transform, false);
        }

        // Skin rarities all go under skinShardsGO. Epic, Legendary and Ultimate add their rarity
        // badge while Common has none, and any skin marked isLegacy also gets the legacy badge.
        switch (shardsToAdd[0].rarity.ToString())
        {
            case "Epic":
                rawImage = Instantiate(imagePrefab);
                rawImage.texture = shardsToAdd[0].image.texture;
                rawBorder = Instantiate(borderPrefab);
                rawIcon = Instantiate(epicImage);
                rawBorder.transform.SetParent(rawImage.transform, false);
                rawIcon.transform.SetParent(rawImage.transform, false);
                rawImage.transform.SetParent(skinShardsGO.transform, false);
                itemInfo = rawImage.GetComponent<ItemInfo>();
                itemInfo.shardObject = shardsToAdd[0];
                if (shardsToAdd[0].isLegacy)
                {
                    legacyIcon = Instantiate(legacy_image);
                    legacyIcon.transform.SetParent(rawImage.transform, false);
                }
                break;
            case "Legendary":
                rawImage = Instantiate(imagePrefab);
                rawImage.texture = shardsToAdd[0].image.texture;
                rawBorder = Instantiate(borderPrefab);
                rawIcon = Instantiate(legendaryImage);
                rawBorder.transform.SetParent(rawImage.transform, false);
                rawIcon.transform.SetParent(rawImage.transform, false);
                rawImage.transform.SetParent(skinShardsGO.transform, false);
                itemInfo = rawImage.GetComponent<ItemInfo>();
                itemInfo.shardObject = shardsToAdd[0];
                if (shardsToAdd[0].isLegacy)
                {
                    legacyIcon = Instantiate(legacy_image);
                    legacyIcon.transform.SetParent(rawImage.transform, false);
                }
                break;
            case "Ultimate":
                rawImage = Instantiate(imagePrefab);
                rawImage.texture = shardsToAdd[0].image.texture;
                rawBorder = Instantiate(borderPrefab);
                rawIcon = Instantiate(ultimateImage);
                rawBorder.transform.SetParent(rawImage.transform, false);
                rawIcon.transform.SetParent(rawImage.transform, false);
                rawImage.transform.SetParent(skinShardsGO.transform, false);
                itemInfo = rawImage.GetComponent<ItemInfo>();
                itemInfo.shardObject = shardsToAdd[0];
                if (shardsToAdd[0].isLegacy)
                {
                    legacyIcon = Instantiate(legacy_image);
                    legacyIcon.transform.SetParent(rawImage.transform, false);
                }
                break;
            case "Common":
                rawImage = Instantiate(imagePrefab);
                rawImage.texture = shardsToAdd[0].image.texture;
                rawBorder = Instantiate(borderPrefab);
                rawBorder.transform.SetParent(rawImage.transform, false);
                rawImage.transform.SetParent(skinShardsGO.transform, false);
                itemInfo = rawImage.GetComponent<ItemInfo>();
                itemInfo.shardObject = shardsToAdd[0];
                if (shardsToAdd[0].isLegacy)
                {
                    legacyIcon = Instantiate(legacy_image);
                    legacyIcon.transform.SetParent(rawImage.transform, false);
                }
                break;
        }


        // Saves even when the rarity matched no case and no tile was made.
        SaveGameLoot.instance.SaveGame();

    }

    public void SetDrawnShardInfo()
    {
        // Fills the drawn panel from the first queued shard, not from drawnChampion, which holds
        // the last draw.
        drawnChampionImage.sprite = shardsToAdd[0].image;
        championName.text = shardsToAdd[0].shardName;

        // Common and Champion get fixed labels. Every other rarity, Icon and Ward included, uses
        // its enum name plus " skin shard", for example "Epic skin shard".
        if (shardsToAdd[0].rarity.ToString() == "Common")
            drawnRarity.text = "Common skin shard";
        else if(shardsToAdd[0].rarity.ToString() == "Champion")
            drawnRarity.text = "Champion shard";
        else
            drawnRarity.text = shardsToAdd[0].rarity + " skin shard";
    }

    /// <summary>
    /// Credits shardsToAdd[0] to one of three inventory lists, chosen by rarity and matched by
    /// shardName. Each branch has three outcomes. An entry with a positive count gains one shard
    /// and the game saves at once. An entry at 0 or below gains one and NewItem is subscribed so
    /// its tile is rebuilt. With no entry, the shard's own count is raised and a new Inventory is
    /// added, again with NewItem subscribed. In the subscribed cases, saving happens inside
    /// NewItem.
    /// </summary>
    public void AddShardToLoot()
    {
        //if its an icon
        if (shardsToAdd[0].rarity.ToString() == "Icon")
        {
            for (int i = 0; i < PlayerInventory.instance.playerSummonerIcons.Count; i++)
            {
                if (PlayerInventory.instance.playerSummonerIcons[i].shardObject.shardName == shardsToAdd[0].shardName)
                {
                    // A count of 0 or below means the entry exists, but its tile is treated as new
                    // again.
                    if (PlayerInventory.instance.playerSummonerIcons[i].shardObject.shardStat.shardsOwned <= 0)
                    {
                        Debug.Log("You have owned this shard but it had 0 shards owned... + 1 shard");
                        PlayerInventory.instance.playerSummonerIcons[i].shardObject.shardStat.shardsOwned += 1;
                        // Each += adds another subscription, so crediting twice before the event
                        // fires queues NewItem twice.
                        PlayerInventory.instance.updateLootWithNewItem += NewItem;
                        return;
                    }
                    else
                    {
                        Debug.Log("You already own this.... + 1 shard");
                        PlayerInventory.instance.playerSummonerIcons[i].shardObject.shardStat.shardsOwned += 1;
                        SaveGameLoot.instance.SaveGame();
                        return;
                    }
                }
            }
            // Only reached when no entry matched; the count lives on the Shard asset itself, which
            // is passed to the new Inventory.
            shardsToAdd[0].shardStat.shardsOwned += 1;
            PlayerInventory.instance.playerSummonerIcons.Add(new Inventory(shardsToAdd[0]));
            PlayerInventory.instance.updateLootWithNewItem += NewItem;
        }
        //champ shard
        else if (shardsToAdd[0].rarity.ToString() == "Champion")
        {
            // Same three outcomes as the icon branch, checked against the champion list.
            for (int i = 0; i < PlayerInventory.instance.playerInventoryChampions.Count; i++)
            {
                if (PlayerInventory.instance.playerInventoryChampions[i].shardObject.shardName == shardsToAdd[0].shardName)
                {
                    if (PlayerInventory.instance.playerInventoryChampions[i].shardObject.shardStat.shardsOwned <= 0)
                    {
                        Debug.Log("You have owned this shard but it had 0 shards owned... + 1 shard");
                        PlayerInventory.instance.playerInventoryChampions[i].shardObject.shardStat.shardsOwned += 1;
                        PlayerInventory.instance.updateLootWithNewItem += NewItem;
                        return;
                    }
                    else
                    {
                        Debug.Log("You already own this.... + 1 shard");
                        PlayerInventory.instance.playerInventoryChampions[i].shardObject.shardStat.shardsOwned += 1;
                        SaveGameLoot.instance.SaveGame();
                        return;
                    }
                }
            }
            shardsToAdd[0].shardStat.shardsOwned += 1;
            PlayerInventory.instance.playerInventoryChampions.Add(new Inventory(shardsToAdd[0]));
            PlayerInventory.instance.updateLootWithNewItem += NewItem;
        }
        else//skinshard
        {
            // Any rarity other than Icon and Champion lands here, Ward and Common included.
            for (int i = 0; i < PlayerInventory.instance.playerInventorySkins.Count; i++)
            {
                if (PlayerInventory.instance.playerInventorySkins[i].shardObject.shardName == shardsToAdd[0].shardName)
                {
                    if (PlayerInventory.instance.playerInventorySkins[i].shardObject.shardStat.shardsOwned <= 0)
                    {
                        Debug.Log("You have owned this shard but it had 0 shards owned... + 1 shard");
                        PlayerInventory.instance.playerInventorySkins[i].shardObject.shardStat.shardsOwned += 1;
                        PlayerInventory.instance.updateLootWithNewItem += NewItem;
                        return;
                    }
                    else
                    {
                        Debug.Log("You already own this.... + 1 shard");
                        PlayerInventory.instance.playerInventorySkins[i].shardObject.shardStat.shardsOwned += 1;
                        SaveGameLoot.instance.SaveGame();
                        return;
                    }
                }
            }
            shardsToAdd[0].shardStat.shardsOwned += 1;
            PlayerInventory.instance.playerInventorySkins.Add(new Inventory(shardsToAdd[0]));
            PlayerInventory.instance.updateLootWithNewItem += NewItem;
        }
    }
}
