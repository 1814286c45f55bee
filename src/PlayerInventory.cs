/*
 * Keeps the player's champion, skin, summoner icon and capsule collections on one object that
 * survives scene loads. Any later copy destroys itself in Awake, so PlayerInventory.instance stays
 * the first one. UpdateLoot runs a queued callback once and then drops it.
 */
using System.Collections.Generic;
using UnityEngine;

[System.Serializable]
public class Inventory
{
    public Shard shardObject;

    public Inventory(Shard shard)
    {
        this.shardObject = shard;
    }
}

public class PlayerInventory : MonoBehaviour
{
    public List<Inventory> playerInventoryChampions;
    public List<Inventory> playerInventorySkins;
    public List<Inventory> playerSummonerIcons;
    public List<OpenableCapsule> playerCapsules;

    public static PlayerInventory instance;
    public delegate void UpdateLootWithNewItem();

    public UpdateLootWithNewItem updateLootWithNewItem;

    private void Awake()
    {
        if (instance != null)
        {
            Destroy(gameObject);
        }
        else
        {
            instance = this;
            DontDestroyOnLoad(gameObject);
        }
    }

    public void UpdateLoot()
    {
        if (updateLootWithNewItem != null)
        {
            updateLootWithNewItem();
            // Cleared after the call, so each assigned callback runs once and must be set again
            // before the next UpdateLoot.
            updateLootWithNewItem = null;
        }
    }

    public void RemoveItem()
    {

    }
}
