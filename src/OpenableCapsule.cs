/*
 * Editor-created asset describing a capsule: its name, image, price in blue or orange essence, how
 * many the player owns, a percent range, and lists of guaranteed and choose-between shards given
 * by name and rarity.
 */
using UnityEngine;


[CreateAssetMenu(fileName = "New Capsule", menuName = "Inventory/Capsule")]
public class OpenableCapsule : ScriptableObject
{
    public string capsuleName;
    public Sprite image;
    public int price;
    public priceType priceEssenceType;
    public int amountOwned;

    [Header("random ranges")]
    public float minPercent;
    public float maxPercent;

    [Header("Not random")]
    public CapsuleShard[] guaranteedShards;
    public CapsuleShard[] chooseBetweenShards;

    [System.Serializable]
    public class CapsuleShard
    {
        public string shardName;
        public rarity shardRarity;
    }

    public enum priceType { BlueEssence, OrangeEssence };
}
