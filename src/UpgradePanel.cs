/*
 * A shop panel that spends blue essence to raise the stats of the selected champion's main shard,
 * and keeps its labels current. Every frame, Update shows the champion's name and art, the balance
 * and the stats, then recomputes the seven prices from the current stats. Each Upgrade method
 * checks its cached price, deducts it, applies the increase and saves. Each price grows with the
 * stat it buys, so for positive stats a purchase raises the next price.
 */
using UnityEngine;
using TMPro;

public class UpgradePanel : MonoBehaviour
{
    public TextMeshProUGUI healthAmount, healthPrice, manaAmount, manaPrice, manaRegenAmount, manaRegenPrice, criticalAmount, criticalPrice, ADAmount, ADPrice, APAmount, APPrice, speedAmount, speedPrice, currentBalanceText;
    /// <summary>
    /// Prices cached by SetItemPrices; the Upgrade methods test and charge these, so a purchase
    /// costs the price the labels showed.
    /// </summary>
    private float healthUpgradePrice, manaUpgradePrice, manaRegenUpgradePrice, criticalUpgradePrice, ADUpgradePrice, APUpgradePrice, speedUpgradePrice;
    public TextMeshProUGUI championName;
    /// <summary>
    /// Fills the labels as soon as the panel opens instead of waiting for the first Update; it does
    /// nothing while no champion is selected.
    /// </summary>
    private void OnEnable()
    {
        SetAllTexts();
        
    }

    private void Update()
    {
        // A skin shard, when set, supplies the name and background, but the upgrades below always
        // change the main shard's stats.
        if (champSelect.instance.fightPhaseScript.selectedChampion != null)
        {
            if (champSelect.instance.fightPhaseScript.selectedChampion.skinShard != null)
            {
                championName.text = champSelect.instance.fightPhaseScript.selectedChampion.skinShard.shardName;
                champSelect.instance.background.sprite = champSelect.instance.fightPhaseScript.selectedChampion.skinShard.image;
            }
            else
            {
                championName.text = champSelect.instance.fightPhaseScript.selectedChampion.mainShard.shardName;
                champSelect.instance.background.sprite = champSelect.instance.fightPhaseScript.selectedChampion.mainShard.image;
            }
        }
        // The balance keeps the culture's group separator, unlike SetPrice, which turns commas
        // into spaces.
        currentBalanceText.text = "<sprite=4>" + Currency.blueEssence.ToString("n0");
        // Texts are written before the prices are recomputed, so the prices shown are those from
        // the previous frame, or zero before SetItemPrices has first run.
        SetAllTexts();
        SetItemPrices();
    }


    /// <summary>
    /// Adds 10% health. Example: health 600 costs 60 and becomes 660, so the next price is 66.
    /// </summary>
    public void UpgradeHP()
    {
        if (Currency.blueEssence >= healthUpgradePrice)
        {
            Currency.blueEssence -= healthUpgradePrice;
            champSelect.instance.fightPhaseScript.selectedChampion.mainShard.champStats.health += champSelect.instance.fightPhaseScript.selectedChampion.mainShard.champStats.health / 10f;
            // Saves straight after the purchase, so the spent essence and the new stat are stored
            // together.
            SaveGameLoot.instance.SaveGame();
        }
    }

    /// <summary>
    /// Adds 10% mana at a price of mana/7: mana 350 costs 50 and becomes 385.
    /// </summary>
    public void UpgradeMana()
    {
        if (Currency.blueEssence >= manaUpgradePrice)
        {
            Currency.blueEssence -= manaUpgradePrice;
            champSelect.instance.fightPhaseScript.selectedChampion.mainShard.champStats.mana += champSelect.instance.fightPhaseScript.selectedChampion.mainShard.champStats.mana / 10f;
            SaveGameLoot.instance.SaveGame();
        }
    }

    /// <summary>
    /// Adds regen/25, but at least 1: regen 8 gains 1 (8/25 is 0.32) and costs 24.
    /// </summary>
    public void UpgradeManaRegen()
    {
        if (Currency.blueEssence >= manaRegenUpgradePrice)
        {
            Currency.blueEssence -= manaRegenUpgradePrice;
            champSelect.instance.fightPhaseScript.selectedChampion.mainShard.champStats.manaRegen += Mathf.Max(1f, champSelect.instance.fightPhaseScript.selectedChampion.mainShard.champStats.manaRegen / 25f);
            SaveGameLoot.instance.SaveGame();
        }
    }

    /// <summary>
    /// Adds one point of critical chance at 1000 per point already held: at 0 the point is free,
    /// and at 5 it costs 5000.
    /// </summary>
    public void UpgradeCritical()
    {
        if (Currency.blueEssence >= criticalUpgradePrice)
        {
            Currency.blueEssence -= criticalUpgradePrice;
            champSelect.instance.fightPhaseScript.selectedChampion.mainShard.champStats.criticalChance += 1;
            SaveGameLoot.instance.SaveGame();
        }
    }

    /// <summary>
    /// Adds 10% attack damage, at least 1: AD 60 costs 12 and becomes 66, while AD 5 gains 1.
    /// </summary>
    public void UpgradeAD()
    {
        if (Currency.blueEssence >= ADUpgradePrice)
        {
            Currency.blueEssence -= ADUpgradePrice;
            champSelect.instance.fightPhaseScript.selectedChampion.mainShard.champStats.attackDamage += Mathf.Max(1f, champSelect.instance.fightPhaseScript.selectedChampion.mainShard.champStats.attackDamage / 10f);
            SaveGameLoot.instance.SaveGame();
        }
    }

    /// <summary>
    /// Same rule and price as UpgradeAD, applied to ability power.
    /// </summary>
    public void UpgradeAP()
    {
        if (Currency.blueEssence >= APUpgradePrice)
        {
            Currency.blueEssence -= APUpgradePrice;
            champSelect.instance.fightPhaseScript.selectedChampion.mainShard.champStats.abilityPower += Mathf.Max(1f, champSelect.instance.fightPhaseScript.selectedChampion.mainShard.champStats.abilityPower / 10f);
            
            SaveGameLoot.instance.SaveGame();
        }
    }

    /// <summary>
    /// Adds 1% attack speed at 15 times the current speed: 0.625 costs 9.375 (shown as 9) and
    /// becomes 0.63125.
    /// </summary>
    public void UpgradeSpeed()
    {
        if (Currency.blueEssence >= speedUpgradePrice)
        {
            Currency.blueEssence -= speedUpgradePrice;
            champSelect.instance.fightPhaseScript.selectedChampion.mainShard.champStats.attackSpeed += champSelect.instance.fightPhaseScript.selectedChampion.mainShard.champStats.attackSpeed / 100f;
            SaveGameLoot.instance.SaveGame();
        }
    }

    /// <summary>
    /// Writes each price and current stat. Mana regen shows 2 decimals, attack speed 3, and the
    /// other stats none.
    /// </summary>
    public void SetAllTexts()
    {
        if (champSelect.instance.fightPhaseScript.selectedChampion == null)
        {
            return;
        }
        SetPrice(healthPrice, healthUpgradePrice);
        SetText(healthAmount, champSelect.instance.fightPhaseScript.selectedChampion.mainShard.champStats.health, 0);

        SetPrice(manaPrice, manaUpgradePrice);
        SetText(manaAmount, champSelect.instance.fightPhaseScript.selectedChampion.mainShard.champStats.mana, 0);

        SetPrice(manaRegenPrice, manaRegenUpgradePrice);
        SetText(manaRegenAmount, champSelect.instance.fightPhaseScript.selectedChampion.mainShard.champStats.manaRegen, 2);

        SetPrice(criticalPrice, criticalUpgradePrice);
        SetText(criticalAmount, champSelect.instance.fightPhaseScript.selectedChampion.mainShard.champStats.criticalChance, 0);

        SetPrice(ADPrice, ADUpgradePrice);
        SetText(ADAmount, champSelect.instance.fightPhaseScript.selectedChampion.mainShard.champStats.attackDamage, 0);

        SetPrice(APPrice, APUpgradePrice);
        SetText(APAmount, champSelect.instance.fightPhaseScript.selectedChampion.mainShard.champStats.abilityPower, 0);

        SetPrice(speedPrice, speedUpgradePrice);
        SetText(speedAmount, champSelect.instance.fightPhaseScript.selectedChampion.mainShard.champStats.attackSpeed, 3);
    }
    /// <summary>
    /// Derives each price from the stat it buys, so prices follow the stats after every purchase.
    /// </summary>
    public void SetItemPrices()
    {
        if (champSelect.instance.fightPhaseScript.selectedChampion == null)
        {
            return;
        }
        healthUpgradePrice = (champSelect.instance.fightPhaseScript.selectedChampion.mainShard.champStats.health / 10f);
        manaUpgradePrice = (champSelect.instance.fightPhaseScript.selectedChampion.mainShard.champStats.mana / 7f);
        manaRegenUpgradePrice = (champSelect.instance.fightPhaseScript.selectedChampion.mainShard.champStats.manaRegen*3f);
        criticalUpgradePrice = (champSelect.instance.fightPhaseScript.selectedChampion.mainShard.champStats.criticalChance*1000f);
        ADUpgradePrice = (champSelect.instance.fightPhaseScript.selectedChampion.mainShard.champStats.attackDamage / 5f);
        APUpgradePrice = (champSelect.instance.fightPhaseScript.selectedChampion.mainShard.champStats.abilityPower / 5f);
        speedUpgradePrice = ( (champSelect.instance.fightPhaseScript.selectedChampion.mainShard.champStats.attackSpeed) *15f) ;
    }
    /// <summary>
    /// Rounds to whole units with the n0 format and turns commas into spaces: under a
    /// comma-grouping culture, 12345.6 gives "12,346" and then "12 346". The &lt;sprite=4&gt; tag
    /// places TextMesh Pro sprite index 4 before the number.
    /// </summary>
    public void SetPrice(TextMeshProUGUI _textToSet, float _price)
    {
        _textToSet.text = "<sprite=4> " + _price.ToString("n0").Replace(",", " ");
    }

    /// <summary>
    /// Uses the n format with the given decimal count and also turns commas into spaces; 0.625 with
    /// 3 decimals stays "0.625".
    /// </summary>
    public void SetText(TextMeshProUGUI _textToSet, float _amount, int decimals)
    {
        _textToSet.text = _amount.ToString("n" + decimals).Replace(",", " ");
    }
}
