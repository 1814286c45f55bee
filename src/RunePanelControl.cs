using UnityEngine;

/// <summary>
/// Holds the main rune panel that the rune sub panels return to.
/// </summary>
public class RunePanelControl : MonoBehaviour
{
    public static RunePanelControl instance;
    public GameObject mainRunePanel;

    private void Awake()
    {
        instance = this;
    }
}
