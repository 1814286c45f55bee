/*
 * Holds references to a skin info panel's image and text fields, none of which it sets itself. Its
 * only behaviour is hiding the panel.
 */
using UnityEngine;
using UnityEngine.UI;

public class SkinInfoPanelControl : MonoBehaviour
{
    public RawImage championImage;
    public Text championNameText;
    public Text rarityText;
    public Text numberOfTimesOwned;
    public Text RPPriceText;
    public Text disenchantOrangeReward;
    public GameObject skinInfoPanel;

    public void ClosePanel()
    {
        skinInfoPanel.SetActive(false);
    }
}
