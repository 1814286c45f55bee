/*
 * Per-image skin data filled by DisplayInventory and read on click by OnSkinImageClick and
 * Disenchant.
 */
using UnityEngine;

public class SkinInfo : MonoBehaviour
{
    public string skinName;
    public string rarity;
    public int numTimesOwned;
    public bool isLegacy;

    public int RPPrice;
    public Texture2D image;
}
