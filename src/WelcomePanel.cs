/*
 * Welcome panel for a new save. When the player owns no champions, it grants a starter champion
 * and a summoner icon from asset bundles, plus one chest and one key, and then saves. Otherwise it
 * removes itself at once.
 */
using UnityEngine;

public class WelcomePanel : MonoBehaviour
{
    void Start()
    {
        // Runs the grant only while the champion inventory is empty, so a save that already has
        // champions never receives it again.
        if(PlayerInventory.instance.playerInventoryChampions.Count <= 0)
        {
            AssetBundle championBundle = AssetBundle.LoadFromFile(Application.streamingAssetsPath + "/champions");
            Shard champion = championBundle.LoadAsset<Shard>("New shard 7");
            champion.shardStat.isOwned = true;

            PlayerInventory.instance.playerInventoryChampions.Add(new Inventory(champion));
            // Unload(false) frees the bundle but keeps the loaded shard alive for the new
            // inventory entry.
            championBundle.Unload(false);

            AssetBundle summonerIconBundle = AssetBundle.LoadFromFile(Application.streamingAssetsPath + "/icon");
            Shard icon = summonerIconBundle.LoadAsset<Shard>("New shard 0");
            icon.shardStat.isOwned = true;

            PlayerInventory.instance.playerSummonerIcons.Add(new Inventory(icon));
            summonerIconBundle.Unload(false);

            Currency.numberOfChests++;
            Currency.numberOfKeys++;
            SaveGameLoot.instance.SaveGame();
        }
        else
        {
            Destroy(gameObject);
        }
    }
    public void ClosePanel()
    {
        Destroy(gameObject);
    }
}
