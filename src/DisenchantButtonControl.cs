/*
 * Disenchants one copy of the item shown in the info panel. It parses the reward text and credits
 * it to blue essence when the type label reads Champion, and to orange essence otherwise. It then
 * finds the matching shard in the persistent skin list and lowers its owned count.
 */
using UnityEngine.UI;
using UnityEngine.SceneManagement;
using UnityEngine;

public class DisenchantButtonControl : MonoBehaviour
{
    public Text essenceRewardText;
    public Text skinNameText;
    public Text numTimesOwnedText;
    public Text type;

    public PlayerInventory playerInventorySkin;
    public AudioManager audio;

    private void Start()
    {
        playerInventorySkin = FindObjectOfType<PlayerInventory>();
        audio = FindObjectOfType<AudioManager>();
    }

    public void Disenchant()
    {
        // Reward text that is not a whole number leaves res at 0, so no essence is added, but a
        // copy is still removed below.
        int.TryParse(essenceRewardText.text, out int res);

        if (type.text == "Champion")
        {
            Currency.blueEssence += res;
        }
        else
        {
            Currency.orangeEssence += res;
        }

        for(int i = 0; i < playerInventorySkin.playerInventorySkins.Count; i++)
        {
            // The shard name is upper-cased before comparing, so a match needs skinNameText in
            // upper case, the form OnSkinImageClick shows names in.
            if(playerInventorySkin.playerInventorySkins[i].shardObject.shardName.ToUpper() == skinNameText.text)
            {
                playerInventorySkin.playerInventorySkins[i].shardObject.shardStat.shardsOwned--;
                audio.Play("Add essence");
                numTimesOwnedText.text = "Owned: " + playerInventorySkin.playerInventorySkins[i].shardObject.shardStat.shardsOwned.ToString();

                // When the last copy goes, the entry is removed and the Profile scene is reloaded,
                // which rebuilds the inventory display from the shortened list.
                if (playerInventorySkin.playerInventorySkins[i].shardObject.shardStat.shardsOwned <= 0)
                {
                    playerInventorySkin.playerInventorySkins.RemoveAt(i);
                    SceneManager.LoadScene("Profile");
                }
            }
        }
    }
}
