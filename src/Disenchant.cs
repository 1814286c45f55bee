/*
 * Sets the orange essence paid for disenchanting a skin. At Start it reads the skin's rarity from
 * the SkinInfo on the same object and picks a fixed reward for it.
 */
using UnityEngine;

public class Disenchant : MonoBehaviour
{
    public int onDisenchantRewardOrange;

    public SkinInfo skinInfoScript;

    // Start is called before the first frame update
    void Start()
    {
        skinInfoScript = GetComponent<SkinInfo>();

        // A rarity other than the four names listed, null included, matches no case and leaves the
        // reward at zero.
        switch(skinInfoScript.rarity)
        {
            case "Ultimate":
                onDisenchantRewardOrange = 1073;
                break;
            case "Legendary":
                onDisenchantRewardOrange = 607;
                break;
            case "Epic":
                onDisenchantRewardOrange = 446;
                break;
            case "Common":
                onDisenchantRewardOrange = 248;
                break;
        }
    }

    // Update is called once per frame
    void Update()
    {
        
    }
}
