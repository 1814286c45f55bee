/// <summary>
/// Static currency and loot counters that other scripts read and change directly; blue essence
/// starts at 1000 and every other counter starts at zero.
/// </summary>
public class Currency
{
    public static float orangeEssence;
    public static float blueEssence = 1000f;
    public static int numberOfGems;
    public static int numberOfChests;
    public static int numberOfKeys;
    public static int chestsOpened;
    public static int numberOfTokens;

    public static int gEpic;
    public static int gLegendary;
    public static int gUltimate;

    public static int keyFragments;
}
