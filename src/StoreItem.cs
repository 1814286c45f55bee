/*
 * A store entry for one capsule. Start shows its name, image and price. BuyCapsule charges the
 * matching essence and then puts a copy loaded from the capsule asset bundle into PlayerInventory.
 * The purchase does nothing when the balance is too low.
 */
using UnityEngine;
using UnityEngine.UI;
using TMPro;

public class StoreItem : MonoBehaviour
{
    public OpenableCapsule capsuleToBuy;
    public TextMeshProUGUI itemText;
    public TextMeshProUGUI itemPrice;
    public Image itemImage; //  Image to load

    void Start()
    {
        itemText.text = capsuleToBuy.capsuleName;     // TEXT
        itemImage.sprite = capsuleToBuy.image;        // PICTURE



        if (capsuleToBuy.priceEssenceType == OpenableCapsule.priceType.BlueEssence)
        {
            // "n0" adds group separators with no decimals, and commas become spaces, so a price of
            // 6300 shows as "6 300" where the culture groups with commas. The sprite tag picks the
            // currency icon.
            itemPrice.text = "<sprite=4> " + capsuleToBuy.price.ToString("n0").Replace(",", " ");        // PRICE
        }
        else
        {
            itemPrice.text = "<sprite=3> " + capsuleToBuy.price.ToString("n0").Replace(",", " ");        // PRICE
        }

    }

    public void BuyCapsule()
    {
        if(capsuleToBuy.priceEssenceType == OpenableCapsule.priceType.BlueEssence)
        {
            // The price is deducted before the bundle loads.
            if(Currency.blueEssence >= capsuleToBuy.price)
            {
                Currency.blueEssence -= capsuleToBuy.price;  //Deducts BE
                AddCapsule();
            }
        }
        else
        {
            if (Currency.orangeEssence >= capsuleToBuy.price)
            {
                Currency.orangeEssence -= capsuleToBuy.price;
                AddCapsule();
            }
        }
    }

    /// <summary>
    /// A capsule already held, matched by asset name, only raises its count; otherwise it is added.
    /// </summary>
    void AddCapsule()
    {
        // ADD CAPSULES
        AssetBundle capsuleBundle = AssetBundle.LoadFromFile(Application.streamingAssetsPath + "/capsule");
        // The asset is looked up by the name of the capsuleToBuy object, so that object and the
        // bundle asset must share a name.
        OpenableCapsule capsule = capsuleBundle.LoadAsset<OpenableCapsule>(capsuleToBuy.name);

        for(int i = 0; i < PlayerInventory.instance.playerCapsules.Count; i++)
        {
            if(PlayerInventory.instance.playerCapsules[i].name == capsule.name)
            {
                PlayerInventory.instance.playerCapsules[i].amountOwned++;
                // Unload(false) frees the bundle but keeps loaded assets, so capsule objects taken
                // from it stay valid in the inventory.
                capsuleBundle.Unload(false);
                return;
            }
        }

        PlayerInventory.instance.playerCapsules.Add(capsule);

        capsuleBundle.Unload(false);
    }
}
