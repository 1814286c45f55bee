/*
 * Tracks which champions from OpenChest's catalogue are owned. Start copies every entry whose
 * rarity is the string Champion into the not-owned list. Each frame, Update moves any entry
 * flagged isOwned into the owned list.
 */
using UnityEngine;
using System.Collections.Generic;

[System.Serializable]
public class Champion
{
    public string ChampionName;
    public Texture2D championImage;
    public int IPPrice;
    public bool isOwned;

    public Champion(string champName, Texture2D champImage)
    {
        ChampionName = champName;
        championImage = champImage;
    }
}

public class OwnedChampions : MonoBehaviour
{
    public OpenChest openChestScript;
    public List<Champion> notOwnedChampions = new List<Champion>();
    public List<Champion> ownedChampions = new List<Champion>();

    void Start()
    {
        for(int i = 0; i < openChestScript.champList.Length; i++)
        {
            // Rarity is compared as an exact, case-sensitive string.
            if(openChestScript.champList[i].rarity == "Champion")
            {
                notOwnedChampions.Add(new Champion(openChestScript.champList[i].name, openChestScript.champList[i].image));
            }
        }
    }

    void Update()
    {
        for(int i = 0; i < notOwnedChampions.Count; i++)
        {
            if (notOwnedChampions[i].isOwned)
            {
                // The copy is built from name and image only, so IPPrice is not carried over and
                // isOwned is false on the new entry.
                ownedChampions.Add(new Champion(notOwnedChampions[i].ChampionName, notOwnedChampions[i].championImage));
                // After RemoveAt, the next entry shifts into index i and is skipped until the next
                // frame's pass.
                notOwnedChampions.RemoveAt(i);
            }
        }
    }
}
