/*
 * Holds four editor-assigned Text labels that show currency and item counts.
 */
using UnityEngine;
using UnityEngine.UI;

public class CurrencyTextControl : MonoBehaviour
{
    public Text IPText;
    public Text RPText;
    public Text chestText;
    public Text keyText;
}
