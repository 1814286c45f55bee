/*
 * Stores the player's inventory and stats as JSON files in persistent storage and rebuilds them
 * from those files. SaveGame writes separate files for champion shards, skin shards, icon shards,
 * capsules and player stats. LoadGame reads the files back and replaces each PlayerInventory list,
 * finding shard and capsule assets by their saved names in streaming-asset bundles. Start loads
 * when the stats file exists and saves otherwise, so the first run creates every file. The static
 * instance is the single copy kept across scenes, and other scripts call its SaveGame.
 */
using UnityEngine;
using System.IO;
using System.Collections.Generic;

public class SaveGameLoot : MonoBehaviour
{
    /// <summary>
    /// Scratch lists that are rebuilt on each save; each holds the last snapshot written to its
    /// file.
    /// </summary>
    private List<SavedItem> championShards;
    private List<SavedItem> skinShards;
    private List<SavedItem> wardShards;
    private List<SavedItem> iconShards;

    private List<SavedCapsule> capsuleShards;

    /// <summary>
    /// Last stats snapshot built by SavePlayerStats; LoadPlayerStats uses its own local variable
    /// instead.
    /// </summary>
    private SavedPlayerStats savedStats;

    public static SaveGameLoot instance;


    private void Awake()
    {
        DontDestroyOnLoad(this.gameObject);
        // Perhaps some code would like to get access to this script.  
        if (instance != null)
        {
            // Destroy the gameObject, if another SaveGameLoot instance is already setup.
            Destroy(this.gameObject);
        }
        else
        {
            // Set the instance to this gameObject.
            instance = this;
            DontDestroyOnLoad(this.gameObject);
        }
    }

    void Start()
    {
        // Only the stats file is checked here. Once it exists, LoadGame expects every other .sav
        // file as well, and File.ReadAllText throws for any that is missing.
        if (File.Exists(Application.persistentDataPath + "/playerStats.sav"))
        {
            LoadGame();
        }
        else
        {
            // On a first run, every file is written from the current in-memory state so that later
            // starts can load it.
            SaveGame();
        }
    }

    private void Update()
    {
        // DEBUG (use to manually save and load)
        if(Input.GetKeyDown("space"))
        {
            SaveGame();
            Debug.Log("SAVING GAME");
        }

        if(Input.GetKeyDown(KeyCode.L))
        {
            // Each load method replaces its inventory list with the saved items.
            LoadGame();
            Debug.Log("LOADING GAME");
        }
    }

    //////////////////////////////// SAVING ////////////////////////////////
    // Saves the player data
    public void SaveGame()
    {
        // The four inventory files are written first and the stats file last, and Start treats the
        // stats file as the sign that a save has happened.
        SaveChampions();
        SaveSkins();
        SaveIcons();
        
        
        SaveCapsules();

        SavePlayerStats();
    }

    // Saves all playerInventoryChampions
    private void SaveChampions()
    {
        // A new list is created on each save, so entries from an earlier save are not appended a
        // second time.
        championShards = new List<SavedItem>();

        for (int i = 0; i < PlayerInventory.instance.playerInventoryChampions.Count; i++)
        {
            // Only the asset name is stored, not the object, and loading looks that name up in the
            // champions bundle. Rarity, shardStat and champStats are stored alongside it.
            championShards.Add(new SavedItem(PlayerInventory.instance.playerInventoryChampions[i].shardObject.name,
                PlayerInventory.instance.playerInventoryChampions[i].shardObject.rarity,
                PlayerInventory.instance.playerInventoryChampions[i].shardObject.shardStat, 
                PlayerInventory.instance.playerInventoryChampions[i].shardObject.champStats));
        }

        // Arrays are serialized through JsonHelper, while the single stats object in
        // SavePlayerStats uses JsonUtility directly.
        string json = JsonHelper.ToJson<SavedItem>(championShards.ToArray());
        // WriteAllText replaces any earlier file, so an empty inventory overwrites it with an
        // empty array.
        File.WriteAllText(Application.persistentDataPath + "/championShards.sav", json);
    }

    // Saves all playerInventorySkins
    private void SaveSkins()
    {
        skinShards = new List<SavedItem>();

        for (int i = 0; i < PlayerInventory.instance.playerInventorySkins.Count; i++)
        {
            // Same record layout as the champions. Here the rarity matters, because
            // LoadChampionSkins picks the bundle by it.
            skinShards.Add(new SavedItem(PlayerInventory.instance.playerInventorySkins[i].shardObject.name,
                PlayerInventory.instance.playerInventorySkins[i].shardObject.rarity,
                PlayerInventory.instance.playerInventorySkins[i].shardObject.shardStat,
                PlayerInventory.instance.playerInventorySkins[i].shardObject.champStats));
        }

        string json = JsonHelper.ToJson<SavedItem>(skinShards.ToArray());
        File.WriteAllText(Application.persistentDataPath + "/skinShards.sav", json);
    }

    // Saves all playerSummonerIcons
    private void SaveIcons()
    {
        iconShards = new List<SavedItem>();

        for (int i = 0; i < PlayerInventory.instance.playerSummonerIcons.Count; i++)
        {
            // Same record layout. LoadSummonerIconSkins looks these names up in the icon bundle.
            iconShards.Add(new SavedItem(PlayerInventory.instance.playerSummonerIcons[i].shardObject.name,
                PlayerInventory.instance.playerSummonerIcons[i].shardObject.rarity,
                PlayerInventory.instance.playerSummonerIcons[i].shardObject.shardStat,
                PlayerInventory.instance.playerSummonerIcons[i].shardObject.champStats));
        }

        string json = JsonHelper.ToJson<SavedItem>(iconShards.ToArray());
        File.WriteAllText(Application.persistentDataPath + "/iconShards.sav", json);
    }

    // Saves playerStats
    private void SavePlayerStats()
    {
        // Currency values and playerName come from static fields, and the rest comes from the
        // PlayerStats instance. The argument order must match the SavedPlayerStats constructor,
        // where keys come before chests. summonerIcon must be set, because only its name is
        // stored, and loading rebuilds the icon from that name.
        savedStats = new SavedPlayerStats(PlayerStats.instance.playerLevel, 
            PlayerStats.instance.playerXP,
            PlayerStats.instance.skillPoints,
            Currency.blueEssence,
            Currency.orangeEssence,
            Currency.numberOfKeys,
            Currency.numberOfChests,
            Currency.numberOfGems,        
            Currency.gEpic,
            Currency.gLegendary,
            Currency.gUltimate,
            PlayerStats.playerName,
            PlayerStats.instance.runeStats,
            PlayerStats.instance.maxRound,
            PlayerStats.instance.summonerIcon.name);

        // A single serializable object, so JsonUtility turns it into JSON without a wrapper.
        string json = JsonUtility.ToJson(savedStats);
        File.WriteAllText(Application.persistentDataPath + "/playerStats.sav", json);
    }

    // Saves all playerCapsules
    private void SaveCapsules()
    {
        capsuleShards = new List<SavedCapsule>();

        for (int i = 0; i < PlayerInventory.instance.playerCapsules.Count; i++)
        {
            // Capsules are stored as a name and an owned count; all other capsule data comes back
            // from the bundle asset on load.
            capsuleShards.Add(new SavedCapsule(PlayerInventory.instance.playerCapsules[i].name, 
                                               PlayerInventory.instance.playerCapsules[i].amountOwned));
        }

        string json = JsonHelper.ToJson<SavedCapsule>(capsuleShards.ToArray());
        File.WriteAllText(Application.persistentDataPath + "/capsuleShards.sav", json);
    }

    //////////////////////////////// LOADING ////////////////////////////////

    // Loads all playerInventoryChampions
    private void LoadChampions()
    {
        // Throws if the file is missing, since Start only checks for the stats file.
        string json = File.ReadAllText(Application.persistentDataPath + "/championShards.sav");

        SavedItem[] savedShards = JsonHelper.FromJson<SavedItem>(json);

        // The bundle is opened for this load only. Unload(false) at the end releases the bundle
        // but keeps the Shard objects already loaded from it.
        AssetBundle championsAsset = AssetBundle.LoadFromFile(Application.streamingAssetsPath + "/champions");
        // Cleared before refilling, so loading replaces the inventory instead of appending to it.
        PlayerInventory.instance.playerInventoryChampions.Clear();
        for (int i = 0; i < savedShards.Length; i++)
        {
            // Each saved name must match an asset in the bundle, because LoadAsset returns null
            // when none matches.
            Shard tempShard = championsAsset.LoadAsset<Shard>(savedShards[i].shardObject);
            // The saved stat is written onto the loaded asset object itself.
            tempShard.shardStat = savedShards[i].shardStat;

            PlayerInventory.instance.playerInventoryChampions.Add(new Inventory(tempShard));
            // champStats is restored through the entry just added, which is the last item in the
            // list.
            PlayerInventory.instance.playerInventoryChampions[PlayerInventory.instance.playerInventoryChampions.Count - 1].shardObject.champStats = savedShards[i].champStats;
        }
        championsAsset.Unload(false);
    }

    // Loads all playerInventorySkins
    private void LoadChampionSkins()
    {
        string json = File.ReadAllText(Application.persistentDataPath + "/skinShards.sav");

        SavedItem[] savedShards = JsonHelper.FromJson<SavedItem>(json);

        // All four rarity bundles are opened before the loop, even when there are no skins, and
        // all of them are unloaded after it.
        AssetBundle commonAsset = AssetBundle.LoadFromFile(Application.streamingAssetsPath + "/common");
        AssetBundle epicAsset = AssetBundle.LoadFromFile(Application.streamingAssetsPath + "/epic");
        AssetBundle legendaryAsset = AssetBundle.LoadFromFile(Application.streamingAssetsPath + "/legendary");
        AssetBundle ultimateAsset = AssetBundle.LoadFromFile(Application.streamingAssetsPath + "/ultimate");
        PlayerInventory.instance.playerInventorySkins.Clear();
        for (int i = 0; i < savedShards.Length; i++)
        {
            Shard tempShard;
            // The saved rarity selects the bundle. For example, an Epic skin is looked up in the
            // epic bundle, and any rarity other than the four listed falls back to the common
            // bundle.
            switch(savedShards[i].itemRarity)
            {
                case rarity.Common:
                    tempShard = commonAsset.LoadAsset<Shard>(savedShards[i].shardObject);
                    break;
                case rarity.Epic:
                    tempShard = epicAsset.LoadAsset<Shard>(savedShards[i].shardObject);
                    break;
                case rarity.Legendary:
                    tempShard = legendaryAsset.LoadAsset<Shard>(savedShards[i].shardObject);
                    break;
                case rarity.Ultimate:
                    tempShard = ultimateAsset.LoadAsset<Shard>(savedShards[i].shardObject);
                    break;
                default:
                    tempShard = commonAsset.LoadAsset<Shard>(savedShards[i].shardObject);
                    break;
            }
            // Only shardStat is restored for skins; champStats is not applied here.
            tempShard.shardStat = savedShards[i].shardStat;
            PlayerInventory.instance.playerInventorySkins.Add(new Inventory(tempShard));
        }
        commonAsset.Unload(false);
        epicAsset.Unload(false);
        legendaryAsset.Unload(false);
        ultimateAsset.Unload(false);
    }

    // Loads all playerSummonerIcons
    private void LoadSummonerIconSkins()
    {
        string json = File.ReadAllText(Application.persistentDataPath + "/iconShards.sav");

        SavedItem[] savedShards = JsonHelper.FromJson<SavedItem>(json);

        // Icons are all found in one bundle by name, so their saved rarity is not consulted.
        AssetBundle iconAsset = AssetBundle.LoadFromFile(Application.streamingAssetsPath + "/icon");
        PlayerInventory.instance.playerSummonerIcons.Clear();
        for (int i = 0; i < savedShards.Length; i++)
        {
            Shard tempShard = iconAsset.LoadAsset<Shard>(savedShards[i].shardObject);
            tempShard.shardStat = savedShards[i].shardStat;

            PlayerInventory.instance.playerSummonerIcons.Add(new Inventory(tempShard));
        }
        iconAsset.Unload(false);
    }

    // Loads all playerCapsules
    private void LoadPlayerCapsules()
    {
        string json = File.ReadAllText(Application.persistentDataPath + "/capsuleShards.sav");

        SavedCapsule[] savedCapsules = JsonHelper.FromJson<SavedCapsule>(json);

        AssetBundle capsuleAsset = AssetBundle.LoadFromFile(Application.streamingAssetsPath + "/capsule");
        PlayerInventory.instance.playerCapsules.Clear();
        for (int i = 0; i < savedCapsules.Length; i++)
        {
            // The capsule asset object itself receives the saved count and goes straight into the
            // inventory list, with no Inventory wrapper.
            OpenableCapsule tempCapsule = capsuleAsset.LoadAsset<OpenableCapsule>(savedCapsules[i].capsuleName);
            tempCapsule.amountOwned = savedCapsules[i].ownedTimes;

            PlayerInventory.instance.playerCapsules.Add(tempCapsule);
        }
        capsuleAsset.Unload(false);
    }

    // Loads playerStats
    private void LoadPlayerStats()
    {
        string json = File.ReadAllText(Application.persistentDataPath + "/playerStats.sav");

        SavedPlayerStats savedStats = JsonUtility.FromJson<SavedPlayerStats>(json);

        // Restores the static Currency fields first. Keys and chests each go back to their own
        // named fields, so the order does not matter here.
        Currency.blueEssence = savedStats.blueEssence;
        Currency.orangeEssence = savedStats.orangeEssence;
        Currency.numberOfChests = savedStats.chests;
        Currency.numberOfKeys = savedStats.keys;
        Currency.numberOfGems = savedStats.gems;
        Currency.gEpic = savedStats.gEpic;
        Currency.gLegendary = savedStats.gLegendary;
        Currency.gUltimate = savedStats.gUltimate;

        PlayerStats.instance.playerLevel = savedStats.playerLevel;
        PlayerStats.instance.playerXP = savedStats.playerXP;
        PlayerStats.playerName = savedStats.username;
        PlayerStats.instance.runeStats = savedStats.runeStats;
        PlayerStats.instance.skillPoints = savedStats.skillPoints;
        PlayerStats.instance.maxRound = savedStats.maxRound;
        // Only the icon's name is restored here; the sprite is rebuilt below.
        PlayerStats.instance.summonerIconName = savedStats.summonerIconName;

        // Skips the bundle lookup when the saved name is empty or equals "unknown champion image",
        // in which case summonerIcon keeps its current value.
        if (PlayerStats.instance.summonerIconName != string.Empty && PlayerStats.instance.summonerIconName != "unknown champion image")
        {
            AssetBundle iconAsset = AssetBundle.LoadFromFile(Application.streamingAssetsPath + "/icon");
            // Icon assets are named with a "New shard " prefix. A saved name Foo is looked up as
            // "New shard Foo", and that asset's image becomes the icon.
            Shard summonerIcon = iconAsset.LoadAsset<Shard>("New shard " + PlayerStats.instance.summonerIconName);
            PlayerStats.instance.summonerIcon = summonerIcon.image;
            // Unload(false) keeps the assigned image usable after the bundle is released.
            iconAsset.Unload(false);
        }
    }       

    // Loads all savedGames
    public void LoadGame()
    {
        // Stats load first, then champions, skins, capsules and icons. Each step reads its own
        // file, so an exception in one step skips all the steps after it.
        LoadPlayerStats();
        LoadChampions();
        LoadChampionSkins();
        LoadPlayerCapsules();
        LoadSummonerIconSkins();
    }
}

/// <summary>
/// Serializable record of one inventory shard: the asset name used for lookup, its rarity, and the
/// stat objects to restore on load.
/// </summary>
[System.Serializable]
class SavedItem
{
    public string shardObject;
    public rarity itemRarity;
    public ShardStat shardStat;
    public ChampionStats champStats;

    public SavedItem(string shardName, rarity savedRarity, ShardStat _shardStat, ChampionStats _championStats)
    {
        shardObject = shardName;
        itemRarity = savedRarity;
        shardStat = _shardStat;
        champStats = _championStats;
    }
}

/// <summary>
/// Serializable record of one capsule: the asset name and how many are owned.
/// </summary>
[System.Serializable]
class SavedCapsule
{
    public string capsuleName;
    public int ownedTimes;

    public SavedCapsule(string _capsule, int _ownedTimes)
    {
        capsuleName = _capsule;
        ownedTimes = _ownedTimes;
    }
}

// Class to represent the saved data which is gonna be serialized to JSON format
[System.Serializable]
class SavedPlayerStats
{
    // Player level and Experience
    public int playerLevel;
    public float playerXP;

    // How much currency the player has
    public int skillPoints;
    public float blueEssence;
    public float orangeEssence;
    public int keys, chests, gems, gEpic, gLegendary, gUltimate;

    // Username
    public string username;

    // Player runeStats and summonerIcon
    public RuneStats runeStats;
    public int maxRound;
    public string summonerIconName;

    /// <summary>
    /// Callers pass the values by position, so parameter order matters; keys comes before chests.
    /// </summary>
    public SavedPlayerStats(int _playerLevel, 
                            float _playerXP, 
                            int _skillPoints, 
                            float _blueEssence, 
                            float _orangeEssence, 
                            int _keys, 
                            int _chests, 
                            int _gems, 
                            int _gEpic, 
                            int _gLegendary, 
                            int _gUltimate, 
                            string _username, 
                            RuneStats _runeStats, 
                            int _maxRound, 
                            string _summonerIconName)
    {
        playerLevel = _playerLevel;
        playerXP = _playerXP;
        skillPoints = _skillPoints;
        blueEssence = _blueEssence;
        orangeEssence = _orangeEssence;
        keys = _keys;
        chests = _chests;
        gems = _gems;
        gEpic = _gEpic;
        gLegendary = _gLegendary;
        gUltimate = _gUltimate;
        username = _username;
        runeStats = _runeStats;
        maxRound = _maxRound;
        summonerIconName = _summonerIconName;
    }
}
