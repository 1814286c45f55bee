/*
 * Shop buttons that spend the static Currency balances. Each purchase checks the balance, deducts
 * the cost, adds the item and saves; a short balance leaves everything unchanged. The guaranteed
 * tokens bought here are spent by BonusShard in the chest scene, one extra draw each.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class ShopSceneButtonControl : MonoBehaviour
{
    public int chestCost, keyCost, bundleCost;

    public int convertToOrangeCost, convertToBlueCost;
    public int gEpicCost, gLegendaryCost, gUltimateCost;
    public GameObject convertPanel;

    public void ToMainMenuScene()
    {
        SceneManager.LoadScene("Main");
    }

    public void BuyChest()
    {
        // A balance equal to the cost is enough. With chestCost 100 and 250 blue essence, two
        // purchases leave 50 and the third is refused.
        if(Currency.blueEssence >= chestCost)
        {
            Currency.blueEssence -= chestCost;
            Currency.numberOfChests += 1;
            SaveGameLoot.instance.SaveGame();
        }
    }

    public void BuyKey()
    {
        if (Currency.blueEssence >= keyCost)
        {
            Currency.blueEssence -= keyCost;
            Currency.numberOfKeys += 1;
            SaveGameLoot.instance.SaveGame();
        }
    }

    /// <summary>
    /// One chest and one key for the single bundleCost, the pair OpenChest needs.
    /// </summary>
    public void BuyHextechBundle()
    {
        if (Currency.blueEssence >= bundleCost)
        {
            Currency.blueEssence -= bundleCost;
            Currency.numberOfKeys += 1;
            Currency.numberOfChests += 1;
            SaveGameLoot.instance.SaveGame();
        }
    }

    /// <summary>
    /// convertToOrangeCost blue essence buys one orange essence; ConvertToBlue below runs the other
    /// direction, spending convertToBlueCost orange essence.
    /// </summary>
    public void ConvertToOrange()
    {
        if (Currency.blueEssence >= convertToOrangeCost)
        {
            Currency.blueEssence -= convertToOrangeCost;
            Currency.orangeEssence += 1;
            SaveGameLoot.instance.SaveGame();
        }
    }

    public void ConvertToBlue()
    {
        if (Currency.orangeEssence >= convertToBlueCost)
        {
            Currency.orangeEssence -= convertToBlueCost;
            Currency.blueEssence += 1;
            SaveGameLoot.instance.SaveGame();
        }
    }

    public void BuyGEpic()
    {
        if (Currency.blueEssence >= gEpicCost)
        {
            Currency.blueEssence -= gEpicCost;
            Currency.gEpic += 1;
            SaveGameLoot.instance.SaveGame();
        }
    }

    public void BuyGLegendary()
    {
        if (Currency.blueEssence >= gLegendaryCost)
        {
            Currency.blueEssence -= gLegendaryCost;
            Currency.gLegendary += 1;
            SaveGameLoot.instance.SaveGame();
        }
    }

    public void BuyGUltimate()
    {
        if (Currency.blueEssence >= gUltimateCost)
        {
            Currency.blueEssence -= gUltimateCost;
            Currency.gUltimate += 1;
            SaveGameLoot.instance.SaveGame();
        }
    }

    public void EnableConvertPanel()
    {
        convertPanel.SetActive(true);
    }
}
