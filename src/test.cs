/*
 * Builds the champion collection at Start. It loads the shard assets "New shard 0" up to
 * numberOfChampions - 1 from the champions bundle and adds a prefab entry for each, named after
 * the shard and showing its small image. It reads championShards.sav through JsonHelper and copies
 * onto each shard the saved stats whose shardObject matches the asset name. Awake publishes the
 * latest instance in the static field. A missing save file makes File.ReadAllText throw, so no
 * entries are built.
 */
using System.IO;
using UnityEngine;
using UnityEngine.UI;

public class test : MonoBehaviour
{
    public GameObject parentGO;
    public GameObject prefab;
    public GameObject itemInfoPanelGO;
    public Sprite[] masteryImages;
    public Sprite[] masteryImagesWOBorder;
    public static test instance;

    private void Awake()
    {
        instance = this;
    }
    private void Start()
    {
        AssetBundle championBundle = AssetBundle.LoadFromFile(Application.streamingAssetsPath + "/champions");

        string jsonText = File.ReadAllText(Application.persistentDataPath + "/championShards.sav");
                            
        SavedItem[] savedItems = JsonHelper.FromJson<SavedItem>(jsonText);

        for (int i = 0; i < PlayerStats.instance.numberOfChampions; i++)
        {
            Shard shardToAdd = championBundle.LoadAsset<Shard>("New shard " + i);
          
            GameObject collectionItemGO = Instantiate(prefab, parentGO.transform);
            collectionItemGO.name = shardToAdd.shardName;
            collectionItemGO.GetComponent<Image>().sprite = shardToAdd.minImage;
            CollectionItem cItemScript = collectionItemGO.GetComponent<CollectionItem>();

            for (int j = 0; j < savedItems.Length; j++)
            {
                if(savedItems[j].shardObject == shardToAdd.name)
                {
                    cItemScript.shardObject = shardToAdd;
                    cItemScript.shardObject.shardStat = savedItems[j].shardStat;         // SET MASTERY/SHARDS/XPBAR
                }
            }

            cItemScript.shardObject = shardToAdd;
        }

        // Unload(false) keeps the loaded shards, so the entries keep valid references after the
        // bundle is released.
        championBundle.Unload(false);
  
    }
}
