using UnityEngine;

/// <summary>
/// Selected champion in champion select and the fight; its stats are copied from the main shard.
/// </summary>
public class Player : MonoBehaviour
{
    public Shard mainShard, skinShard;

    public float health;
    public float mana, manaRegen, attackDamage, abilityPower, attackSpeed, criticalChance;


    // Start is called before the first frame update
    void Start()
    {
        
    }

    // Update is called once per frame
    void Update()
    {
        
    }

    public void ClickOnButton(int index)
    {
        // In phase 3 a click previews the skin or main art and rebuilds the skin icons; in phase 4
        // it selects this champion for the fight.
        if (champSelect.instance.phase == 3) //Finalyse phase
        {
            champSelect.instance.currentIndex = index;
            if (skinShard != null)
            {
              champSelect.instance.background.sprite = skinShard.image;
              champSelect.instance.finalisePhaseScript.skinNameText.text = skinShard.shardName;
            }
            else
            {
              champSelect.instance.background.sprite = mainShard.image;
              champSelect.instance.finalisePhaseScript.skinNameText.text = mainShard.shardName;
            }

            // Destroy takes effect at the end of the frame, so the child count stays fixed during
            // this loop.
            for (int i = 0; i < ChampSelectChampSkins.instance.panel.transform.childCount; i++) //loops it to check how many other icons there are to delelte
            {
                Destroy(ChampSelectChampSkins.instance.panel.transform.GetChild(i).gameObject); //deletes their icons bc there MIGHT new ones to spawn bc there MIGHT be multiple viewings in the radial panel or more shards in inventory 
            }
            ChampSelectChampSkins.instance.ShowAllAvailableSkins(mainShard); //then shows all available skins as radial icons

        }

        if (champSelect.instance.phase == 4) //fight phase
        {
            champSelect.instance.fightPhaseScript.selectedChampion = this;
        }
    }

    public void SetPlayerInfo()
    {
        health = mainShard.champStats.health;
        mana = mainShard.champStats.mana;
        manaRegen = mainShard.champStats.manaRegen;
        attackDamage = mainShard.champStats.attackDamage;
        abilityPower = mainShard.champStats.abilityPower;
        attackSpeed = mainShard.champStats.attackSpeed;
        criticalChance = mainShard.champStats.criticalChance;
    }
}
