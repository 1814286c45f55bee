using UnityEngine;

/// <summary>
/// Grows the target height once at Start by 4 units per owned skin.
/// </summary>
public class ScaleToFit : MonoBehaviour
{
    public RectTransform test;
    public PlayerInventory playerInventoryScript;
    // Start is called before the first frame update
    void Start()
    {
        playerInventoryScript = FindObjectOfType<PlayerInventory>();

        // 10 skins add 40 units to the current height.
        test.sizeDelta = new Vector2(test.sizeDelta.x, test.sizeDelta.y + playerInventoryScript.playerInventorySkins.Count * 4);
    }
}
