/*
 * Per-shard ownership, shard count and mastery progress, serializable so it can be stored with
 * saved data.
 */
using UnityEngine;
using System;

[Serializable]
public class ShardStat
{
    public bool isOwned;
    public int shardsOwned;
    public int masteryLevel;
    public float masteryLevelXP;
}
