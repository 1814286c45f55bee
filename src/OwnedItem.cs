using System.Collections.Generic;
using UnityEngine;
[System.Serializable]
//these are items the player owns, also holds info on stats of it, like masteryLevel and amount of masteryPoints gained

public class OwnedItem
{
    public Shard shardObject;

    public int masteryLevel;
    public int masteryXP;
    public List<Shard> ownedSkins;

}
