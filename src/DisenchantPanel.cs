using UnityEngine;

/// <summary>
/// The loot screen's disenchant panel, opened beside the item tile that was clicked.
/// </summary>
public class DisenchantPanel : MonoBehaviour
{
    public static DisenchantPanel instance;
    public ItemInfo itemInfoScript;
    public GameObject disenchantPanelGO;

    private void Awake()
    {
        instance = this;
    }
}
