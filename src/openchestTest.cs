/*
 * Plays the reveal for shards queued in OpenSceneButtonControl.instance.shardsToAdd, always
 * working on the head of the list at index 0. Update picks the rarity video, fills the name and
 * rarity texts and, while the intro border clip plays, reveals each part at a set frame, ending
 * with the add-to-loot button. AddToLoot stores the shard in the player's inventory, removes it
 * from the queue, and then either restarts the reveal for the next shard or hides everything and
 * closes.
 */
using UnityEngine;
using UnityEngine.UI;
using TMPro;
using UnityEngine.Video;

public class openchestTest : MonoBehaviour
{
    /// <summary>
    /// Index 0 of borderVideos is the intro clip that drives the reveal and index 1 is the loop
    /// shown after it; rarityVideos holds the four clips chosen by rarity in Update.
    /// </summary>
    public VideoClip[] borderVideos, rarityVideos;
    public VideoPlayer borderVideo, rarityVideo;
    public Image legacyImage, drawnShardImage;
    public GameObject addToLootEffect, addToLootButton, effectGO;

    public TextMeshProUGUI shardNameText, rarityText;
    /// <summary>
    /// Reset by RestartPlayer, so the sound plays once for each shard.
    /// </summary>
    bool raritySoundPlayed;

    void OnEnable()
    {
        RestartPlayer();
    }

    // Update is called once per frame
    void Update()
    {
        // Epic, Legendary and Ultimate use rarityVideos 1 to 3, and every other rarity, such as
        // Common, Champion or Icon, uses index 0. The clip is set every frame, so it follows the
        // head of the queue after each removal.
        switch (OpenSceneButtonControl.instance.shardsToAdd[0].rarity)
        {
            case rarity.Epic:
                rarityVideo.clip = rarityVideos[1];
                break;

            case rarity.Legendary:
                rarityVideo.clip = rarityVideos[2];
                break;

            case rarity.Ultimate:
                rarityVideo.clip = rarityVideos[3];
                break;
            default:
                rarityVideo.clip = rarityVideos[0];
                break;
        }

        SetDrawnShardInfo();

         // The frame checks only run while the intro clip is set. Switching to borderVideos[1] at
         // frame 40 ends them, so the button shown at that frame stays on.
         if (borderVideo.clip == borderVideos[0])
         {
            // Reveal order by intro frame: the image after 0, the sound at 5, the rarity video
            // after 5, the texts at 30, and the looping border and button at 40.
            if (borderVideo.frame > 0)
            {
                drawnShardImage.gameObject.SetActive(true);
            }

            // Played once from frame 5, even when that frame itself is not seen.
            if (borderVideo.frame >= 5 && !raritySoundPlayed)
            {
                raritySoundPlayed = true;
                PlayRaritySound();
            }

            if (borderVideo.frame > 5)
            {
                rarityVideo.gameObject.SetActive(true);
                // Sizes the RawImage to its current texture on every frame.
                rarityVideo.gameObject.GetComponent<RawImage>().SetNativeSize();
            }

            if (borderVideo.frame >= 30)
            {
                shardNameText.gameObject.SetActive(true);
                rarityText.gameObject.SetActive(true);
            }

            if (borderVideo.frame >= 40)
            {
                borderVideo.clip = borderVideos[1];
                borderVideo.isLooping = true;
                borderVideo.Play();
                addToLootButton.SetActive(true);
            }
            else
            {
                addToLootButton.SetActive(false);
            }
         }
    }

    public void AddToLoot()
    {
       // AddShardToLoot must run before the head is removed, because it reads shardsToAdd[0];
       // UpdateLoot runs after the inventory has changed.
       AddShardToLoot();
       PlayerInventory.instance.UpdateLoot();

       // The count is checked before the head is removed. With three queued, one is removed and
       // the reveal restarts on the next; with one, the list empties and the panel closes.
       if (OpenSceneButtonControl.instance.shardsToAdd.Count > 1)
       {
           OpenSceneButtonControl.instance.shardsToAdd.RemoveAt(0);
           // The removal comes before the restart, so the reveal shows the next shard.
           RestartPlayer();
       }
       else
       {
            OpenSceneButtonControl.instance.shardsToAdd.RemoveAt(0);
            Instantiate(addToLootEffect, effectGO.transform, false);
            drawnShardImage.gameObject.SetActive(false);
            rarityVideo.gameObject.SetActive(false);
            legacyImage.gameObject.SetActive(false);
            shardNameText.gameObject.SetActive(false);
            rarityText.gameObject.SetActive(false);
            addToLootButton.SetActive(false);
            // Disabling here keeps Update, which reads shardsToAdd[0], from running on the now
            // empty list.
            this.gameObject.SetActive(false);
            OpenSceneButtonControl.instance.preventionPanel.SetActive(false);
       }
    }

    public void RestartPlayer()
    {
        // Returns to the non-looping intro clip and hides every revealed part, so the frame checks
        // in Update can show them again.
        borderVideo.isLooping = false;
        borderVideo.clip = borderVideos[0];
        raritySoundPlayed = false;
        rarityVideo.gameObject.SetActive(false);
        legacyImage.gameObject.SetActive(false);
        shardNameText.gameObject.SetActive(false);
        rarityText.gameObject.SetActive(false);
        drawnShardImage.gameObject.SetActive(false);
        addToLootButton.SetActive(false);
        borderVideo.Play();
    }

    public void PlayRaritySound()
    {
         switch (OpenSceneButtonControl.instance.shardsToAdd[0].rarity)
        {
            case rarity.Epic:
                AudioManager.instance.Play("epic");
                break;

            case rarity.Legendary:
                AudioManager.instance.Play("legendary");
                break;

            case rarity.Ultimate:
                AudioManager.instance.Play("ultimate");
                break;
            default:
                AudioManager.instance.Play("normalShard");
                break;
        }

        // The legacy badge appears together with the rarity sound, at intro frame 5.
        if (OpenSceneButtonControl.instance.shardsToAdd[0].isLegacy)
        {
            legacyImage.gameObject.SetActive(true);
        }
    }

    public void AddShardToLoot()
    {
        // The rarity name picks the inventory list: Icon goes to playerSummonerIcons, Champion to
        // playerInventoryChampions, and everything else to playerInventorySkins. The three
        // branches are otherwise the same.
        if (OpenSceneButtonControl.instance.shardsToAdd[0].rarity.ToString() == "Icon") //if icon
            {
               for (int index = 0; index < PlayerInventory.instance.playerSummonerIcons.Count; index++)
               {
                  // Entries match by shardName, and the first match returns at once.
                  if (PlayerInventory.instance.playerSummonerIcons[index].shardObject.shardName == OpenSceneButtonControl.instance.shardsToAdd[0].shardName)
                  {
                    // An entry with zero or fewer shards counts as newly gained: the count goes up
                    // and NewItem is added to updateLootWithNewItem, with no SaveGame call on this
                    // path.
                    if (PlayerInventory.instance.playerSummonerIcons[index].shardObject.shardStat.shardsOwned <= 0)
                    {
                      Debug.Log("You have owned this shard but it had 0 shards owned... + 1 shard");
                      PlayerInventory.instance.playerSummonerIcons[index].shardObject.shardStat.shardsOwned++;
                      PlayerInventory.instance.updateLootWithNewItem += OpenSceneButtonControl.instance.NewItem;
                      return;
                    }
                    else
                    {
                      // Shard already held: only the shard count rises, and the game is saved.
                      Debug.Log("You already own this.... + 1 shard");
                      PlayerInventory.instance.playerSummonerIcons[index].shardObject.shardStat.shardsOwned++;
                      SaveGameLoot.instance.SaveGame();
                      return;
                    }
                  }
               }
             // No entry found: the queued shard's own count is raised, a new Inventory built from
             // it is added, and NewItem is subscribed as for a new item.
             OpenSceneButtonControl.instance.shardsToAdd[0].shardStat.shardsOwned++;
             PlayerInventory.instance.playerSummonerIcons.Add(new Inventory(OpenSceneButtonControl.instance.shardsToAdd[0]));
             PlayerInventory.instance.updateLootWithNewItem += OpenSceneButtonControl.instance.NewItem;
            }
            else if (OpenSceneButtonControl.instance.shardsToAdd[0].rarity.ToString() == "Champion") //if its a champ
            {
               for (int index = 0; index < PlayerInventory.instance.playerInventoryChampions.Count; index++)
               {
                   if (PlayerInventory.instance.playerInventoryChampions[index].shardObject.shardName == OpenSceneButtonControl.instance.shardsToAdd[0].shardName)
                   {
                      if (PlayerInventory.instance.playerInventoryChampions[index].shardObject.shardStat.shardsOwned <= 0)
                      {
                         Debug.Log("You have owned this shard but it had 0 shards owned... + 1 shard");
                         PlayerInventory.instance.playerInventoryChampions[index].shardObject.shardStat.shardsOwned++;
                         PlayerInventory.instance.updateLootWithNewItem += OpenSceneButtonControl.instance.NewItem;
                         return;
                      }
                      else
                      {
                         Debug.Log("You already own this.... + 1 shard");
                         PlayerInventory.instance.playerInventoryChampions[index].shardObject.shardStat.shardsOwned++;
                         SaveGameLoot.instance.SaveGame();
                         return;
                      }
                   }
               }
             OpenSceneButtonControl.instance.shardsToAdd[0].shardStat.shardsOwned++;
             PlayerInventory.instance.playerInventoryChampions.Add(new Inventory(OpenSceneButtonControl.instance.shardsToAdd[0]));
             PlayerInventory.instance.updateLootWithNewItem += OpenSceneButtonControl.instance.NewItem;
            }
            else //skins
            {
               for (int index = 0; index < PlayerInventory.instance.playerInventorySkins.Count; index++)
               {
                  if (PlayerInventory.instance.playerInventorySkins[index].shardObject.shardName == OpenSceneButtonControl.instance.shardsToAdd[0].shardName)
                  {
                     if (PlayerInventory.instance.playerInventorySkins[index].shardObject.shardStat.shardsOwned <= 0)
                     {
                        Debug.Log("You have owned this shard but it had 0 shards owned... + 1 shard");
                        PlayerInventory.instance.playerInventorySkins[index].shardObject.shardStat.shardsOwned++;
                        PlayerInventory.instance.updateLootWithNewItem += OpenSceneButtonControl.instance.NewItem;
                        return;
                     }
                     else
                     {
                        Debug.Log("You already own this.... + 1 shard");
                        PlayerInventory.instance.playerInventorySkins[index].shardObject.shardStat.shardsOwned++;
                        SaveGameLoot.instance.SaveGame();
                        return;
                     }
                  }
               }
             OpenSceneButtonControl.instance.shardsToAdd[0].shardStat.shardsOwned++;
             PlayerInventory.instance.playerInventorySkins.Add(new Inventory(OpenSceneButtonControl.instance.shardsToAdd[0]));
             PlayerInventory.instance.updateLootWithNewItem += OpenSceneButtonControl.instance.NewItem;
            }
    }

    public void SetDrawnShardInfo()
    {
        drawnShardImage.sprite = OpenSceneButtonControl.instance.shardsToAdd[0].image;
        shardNameText.text = OpenSceneButtonControl.instance.shardsToAdd[0].shardName;
        // Compares the enum name: Common gives "Common skin shard", Champion gives "Champion
        // shard", and any other, e.g. Epic, gives "Epic skin shard".
        if (OpenSceneButtonControl.instance.shardsToAdd[0].rarity.ToString() == "Common")
        {
          rarityText.text = "Common skin shard";
        }
        else if(OpenSceneButtonControl.instance.shardsToAdd[0].rarity.ToString() == "Champion"){
          rarityText.text = "Champion shard";
        }
        else{
          rarityText.text = OpenSceneButtonControl.instance.shardsToAdd[0].rarity + " skin shard";
        }
    }
}
