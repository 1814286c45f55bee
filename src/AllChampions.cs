using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Every champion's ownership and mastery, saved by SaveGame to Save01.json.
/// </summary>
public class AllChampions : MonoBehaviour
{
    public List<SaveGame.ChampionData> allChampionsList;
}
