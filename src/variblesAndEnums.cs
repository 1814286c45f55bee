/// <summary>
/// Declares two global enums, listOfVariables and rarity, each with six members.
/// </summary>
public enum listOfVariables
{
    Chest,
    Key,
    Fragment,
    Token,
    Blue,
    Orange
}
public enum rarity
{
    Champion,
    Common,
    Epic,
    Legendary,
    Ultimate,
    Icon
}
