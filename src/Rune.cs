using UnityEngine;

/// <summary>
/// A rune's name, description and image, shown by SetRuneInfo.
/// </summary>
[CreateAssetMenu(fileName = "New Rune", menuName = "Inventory/Rune")]
public class Rune : ScriptableObject
{
    public string runeName;
    public string description;
    public Sprite image;
}
