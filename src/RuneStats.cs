using System;

/// <summary>
/// Rune levels bought with skill points, saved with the player's stats.
/// </summary>
[Serializable]
public class RuneStats
{
    public int BEPerSecondLevel;
    public int OEPerSecondLevel;
    public int keyPerSecondLevel;
    public int chestPerSecondLevel;

    public int moreOELevel;
    public int moreBELevel;
    public int moreXPLevel;
    public int moreMasteryLevel;

    public int OEPerClickFillLevel;
    public int keyPerClickFillLevel;
    public int chestPerClickFillLevel;
    public int BEPerClickFillLevel;
}
