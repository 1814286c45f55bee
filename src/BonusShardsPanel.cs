/*
 * Shows Currency.gEpic, gLegendary and gUltimate in three labels, refreshed every frame with group
 * separators, such as 12,345 in English cultures.
 */
using TMPro;
using UnityEngine;
using UnityEngine.UI;

public class BonusShardsPanel : MonoBehaviour
{
    public TextMeshProUGUI epicText;
    public TextMeshProUGUI legendaryText;
    public TextMeshProUGUI ultimateText;

    private void Update()
    {
        epicText.text = Currency.gEpic.ToString("n0");
        legendaryText.text = Currency.gLegendary.ToString("n0");
        ultimateText.text = Currency.gUltimate.ToString("n0");
    }
}
