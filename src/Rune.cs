using UnityEngine;

[CreateAssetMenu(fileName = "New Rune", menuName = "Inventory/Rune")]
public class Rune : ScriptableObject
{
    public string runeName;
    public string description;
    public Sprite image;
}
