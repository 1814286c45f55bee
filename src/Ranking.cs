using System;

/// <summary>
/// The player's ranking stats, held by PlayerStats.
/// </summary>
[Serializable]
public class Ranking
{
}
