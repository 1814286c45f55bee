using UnityEngine;

/// <summary>
/// Fight phase of champion select: the champion chosen to fight and the rewards the fight pays.
/// </summary>
public class FightPhase : MonoBehaviour
{
    public Player selectedChampion;

    [Header("Rewards")]
    public float xpReward;
    public float masteryReward;
    public float beReward;
}
