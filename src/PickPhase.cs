/*
 * Runs the pick phase of champion select. Enabling it destroys the ban panel, sets the timer,
 * switches music, loads the champions asset bundle and fills the champ panel with one item per
 * owned champion, flagging any that either side banned. Each frame the lock-in button is enabled
 * only while a shard is selected, and the scene "Earn1" loads once the timer reaches zero.
 * Disabling it hides the button, unloads the bundle and destroys the ban summary panel.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

public class PickPhase : MonoBehaviour
{
    public Button lockInButton;

    public GameObject pickPanel;

    public List<ChampionSelectItem> availableChamps;
    /// <summary>
    /// Kept so that OnDisable can unload the bundle loaded on enable.
    /// </summary>
    public AssetBundle championsBundle;

    void OnEnable()
    {
        champSelect curr = champSelect.instance;
        
        curr.EffectImageStatus(true);
        curr.SetTimer(30, 0, 0);

        // The ban panel is destroyed rather than hidden, so it cannot be turned back on later.
        Destroy(curr.banPhaseScript.banPanel);

        pickPanel.SetActive(true);

        championsBundle = AssetBundle.LoadFromFile(Application.streamingAssetsPath + "/champions");

        AudioManager.instance.Stop("Ban phase");

        AudioManager.instance.Play("Begin pick phase");
        AudioManager.instance.Play("Pick phase");

        lockInButton.gameObject.SetActive(true);

        lockInButton.interactable = false; //must select a shard to start

        if (ModeSelect.instance.mode != 0) //if the mode is not draft, destroy all available champs bc people can pick any and all
        {
            foreach (Transform child in champSelect.instance.champPanel.transform) //remove all the champs from the champ panel before we show them in the game
            {
                Destroy(child.gameObject);
            }
        }

        // Only champions with shardStat.isOwned set get an item; each item gets the shard, its
        // small image and the shard name as its object name.
        for (int index = 0; index < PlayerInventory.instance.playerInventoryChampions.Count; index++)
        {
            if (PlayerInventory.instance.playerInventoryChampions[index].shardObject.shardStat.isOwned) //if its owned 
            {
              GameObject spawnedChamp = Instantiate(champSelect.instance.champPrefab, champSelect.instance.champPanel.transform, false);
              availableChamps.Add(spawnedChamp.GetComponent<ChampionSelectItem>());
              spawnedChamp.GetComponent<Image>().sprite = PlayerInventory.instance.playerInventoryChampions[index].shardObject.minImage;
              ChampionSelectItem championSelItem = spawnedChamp.GetComponent<ChampionSelectItem>();
              championSelItem.championShard = PlayerInventory.instance.playerInventoryChampions[index].shardObject;

              spawnedChamp.name = championSelItem.championShard.shardName;

              // Bans match by shardName against both lists. Null entries in the player's list are
              // skipped, and isBanned is only ever set here, never cleared.
              for (int bIndex = 0; bIndex < champSelect.instance.banPhaseScript.bannedShards.Count; bIndex++)
              {
                 if (champSelect.instance.banPhaseScript.bannedShards[bIndex] != null && champSelect.instance.banPhaseScript.bannedShards[bIndex].shardName == PlayerInventory.instance.playerInventoryChampions[index].shardObject.shardName)
                 {
                     championSelItem.isBanned = true;
                 }
              }

              for (int enemyBIndex = 0; enemyBIndex < champSelect.instance.banPhaseScript.enemyBannedShards.Count; enemyBIndex++)
              {
                 if (champSelect.instance.banPhaseScript.enemyBannedShards[enemyBIndex].shardName == PlayerInventory.instance.playerInventoryChampions[index].shardObject.shardName)
                 {
                     championSelItem.isBanned = true;
                 }
              }
            }
        }
    }

    void OnDisable()
    {
        lockInButton.gameObject.SetActive(false);

        // Unload(false) drops the bundle but keeps alive any assets already loaded from it.
        if(championsBundle != null)
        {
            championsBundle.Unload(false);
        }

        Destroy(champSelect.instance.banPhaseScript.showAllBannedPanelGO);
    }

    // Update is called once per frame
    void Update()
    {
        if (champSelect.instance.selectedShard != null) //if a shard is selected, turn on locked button
        {
            lockInButton.interactable = true;
        }
        else
        {
            lockInButton.interactable = false;
        }

        // The next scene loads once the timer runs out, whether or not a champion was locked in.
        if (champSelect.instance.timer <= 0)
        {
            SceneManager.LoadScene("Earn1");
        }
    }
}
