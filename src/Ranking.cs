using System;

/// <summary>
/// The player's ranking stats; nothing reads them yet.
/// </summary>
[Serializable]
public class Ranking
{
}
