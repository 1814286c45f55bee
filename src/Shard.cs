using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// One collectible item asset: a champion, skin or icon, with display data and owned stats. Shard
/// assets are read from asset bundles by name.
/// </summary>
[CreateAssetMenu(fileName = "New Shard", menuName = "Inventory/Shard")]
public class Shard : ScriptableObject
{
    public string shardName;
    public string belongingChampion;

    public int ID;

    public Sprite image;
    public Sprite minImage;
    public rarity rarity;
    public int RPPrice;
    public bool isLegacy;

    [Header("Champion details")]
    public string title;
    public string bio;
    public int style;
    public int difficulty;
    public string damageType;
    public string[] roles;

    /// <summary>
    /// Champion stats such as durability, damage and mobility.
    /// </summary>
    public ChampionStats champStats;

    /// <summary>
    /// Owned count and mastery live on the asset itself, so every reference to the same loaded
    /// Shard sees the same numbers.
    /// </summary>
    public ShardStat shardStat;

    /// <summary>
    /// Used for getting other skins for the same champion.
    /// </summary>
    public List<FindSkin> skins;

    /// <param name="skinToGet">The name of the .assetbundle and the name of the shard</param>
    /// <returns>The specific skin we send in</returns>
    public Shard GetSkin(FindSkin skinToGet)
    {
        AssetBundle assetBundle = AssetBundle.LoadFromFile(Application.streamingAssetsPath + "/" + skinToGet.assetBundleName);
        Shard shard = assetBundle.LoadAsset<Shard>(skinToGet.shardName);
        assetBundle.Unload(false);
        return shard;
    }
}

[System.Serializable]
public class ChampionStats
{
    [Header("Others")]
    public int damage;
    public int durability;
    public int crowdControl;
    public int mobility;
    public int utility;
    [Header("Stats")]
    public float health;
    public float mana;
    public float manaRegen;
    public float criticalChance;
    public float attackDamage;
    public float abilityPower;
    public float attackSpeed;
}

/// <summary>
/// Used to set what specific assetbundle a certain shards are located in
/// and what filename the shard have
/// </summary>
[System.Serializable]
public class FindSkin
{
    public string assetBundleName;
    public string shardName;

    public FindSkin(string _abName, string _shardName)
    {
        // The bundle name is lowercased to match the lowercase bundle file names used when
        // loading.
        this.assetBundleName = _abName.ToLower();
        this.shardName = _shardName;
    }
}

/// <summary>
/// A shop reward: a fixed amount of one variable plus optional random bonuses.
/// </summary>
[System.Serializable]
public class ShopReward
{
    [Header("Main reward")]
    public listOfVariables varName;
    public int numToReward;
    public List<RandomBonusReward> randomBonusList;
}

/// <summary>
/// Bonus amount picked between the minimum and maximum; whether the maximum itself can be picked
/// depends on the code that uses it.
/// </summary>
[System.Serializable]
public class RandomBonusReward
{
    [Header("Random bonus reward")]
    public listOfVariables varName;
    public int minNumberToReward;
    public int maxNumberToReward;
}
