/*
 * When a skin image in the inventory is clicked, fills the shared skin info panel from this
 * object's SkinInfo and Disenchant components and shows it. The panel is found once in Start.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.EventSystems;
using UnityEngine.SceneManagement;

public class OnSkinImageClick : MonoBehaviour, IPointerClickHandler
{
    public SkinInfoPanelControl panelControl;

    public SkinInfo skinInfoScript;

    public Disenchant disenchantScript;

    void Start()
    {
        panelControl = FindObjectOfType<SkinInfoPanelControl>();
        skinInfoScript = GetComponent<SkinInfo>();
        disenchantScript = GetComponent<Disenchant>();
    }

    public void OnPointerClick(PointerEventData evd)
    {
        panelControl.skinInfoPanel.SetActive(true);
        panelControl.championImage.texture = skinInfoScript.image;
        // Shown in upper case, the same form DisenchantButtonControl uses when it compares shard
        // names.
        panelControl.championNameText.text = skinInfoScript.skinName.ToUpper();
        // The format #,#0 groups thousands, so 1234 shows as 1,234 with the culture's separator
        // and 0 still shows as 0.
        panelControl.numberOfTimesOwned.text = "Owned: " + skinInfoScript.numTimesOwned.ToString("#,#0");
        panelControl.RPPriceText.text = skinInfoScript.RPPrice.ToString();
        // Reads the reward Disenchant chose at its Start from this image's rarity.
        panelControl.disenchantOrangeReward.text = disenchantScript.onDisenchantRewardOrange.ToString();
        if (skinInfoScript.rarity == "Common")
        {
            panelControl.rarityText.text = "Common Skin Shard";
        }
        else
        {
            panelControl.rarityText.text = skinInfoScript.rarity + " Skin Shard";
        }
    }
}
