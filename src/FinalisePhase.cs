using TMPro;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Loadout phase of champion select: shows the chosen skin's name and groups the skin toggles.
/// </summary>
public class FinalisePhase : MonoBehaviour
{
    public TextMeshProUGUI skinNameText;
    public ToggleGroup toggleGroup;
}
