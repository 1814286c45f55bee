/*
 * Runs the ban step of a champion draft driven by the champSelect singleton. OnEnable resets
 * bansLeft and starts a 20-second timer. It also swaps the music and fills the ban grid with one
 * item per champion loaded from the "champions" asset bundle. Every ban, whether from the button
 * or from the timer running out, goes through BanChampion. BanChampion fills the next ally ban
 * slot and records either the shard or a null placeholder. Once bansLeft is zero, Update shows the
 * enemy bans, opens the finalisation panel and sets the draft phase to 2.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class BanPhase : MonoBehaviour
{
    public List<Shard> bannedShards;
    public List<Shard> enemyBannedShards;
    public GameObject banPanel;
    public GameObject panelToInstantiate;
    public GameObject finalisationPanel;
    public GameObject banChampionSelectPanel;
    public Button banButton;
    public GameObject showAllBannedPanelGO;
    public Image[] allyBanned;
    public Image[] enemyBanned;
    public GameObject redImageEffect;
    public GameObject banEffectPrefab;
    public GameObject finalBanEffectPrefab;

    public int startingBans;
    public int bansLeft;

    private void OnEnable()
    {
        champSelect.instance.allyTeamEffectImages[0].gameObject.SetActive(true);
        champSelect.instance.enemyTeamEffectImages[0].gameObject.SetActive(true);

        champSelect.instance.SetTimer(20f, 1, 1);
        redImageEffect.SetActive(true);
        bansLeft = startingBans;

        champSelect.instance.pickPhaseScript.pickPanel.SetActive(false);
        banPanel.SetActive(true);

        AudioManager.instance.Stop("Pick phase");
        AudioManager.instance.Play("Ban phase");

        // The bundle is opened once per enable. After the loop it is unloaded with false, which
        // keeps the shards already handed to the items loaded.
        AssetBundle loadedAssetBundle = AssetBundle.LoadFromFile(Application.streamingAssetsPath + "/champions");

        foreach (Transform child in champSelect.instance.champPanel.transform)
        {
            Destroy(child.gameObject);
        }

        for (int i = 0; i < PlayerStats.instance.numberOfChampions; i++)
        {
            // Assets must be named "New shard 0" up to numberOfChampions - 1. LoadAsset returns
            // null for a missing name, and the next lines then throw.
            Shard shardToUse = loadedAssetBundle.LoadAsset<Shard>("New shard " + i);
            GameObject tempGO = Instantiate(champSelect.instance.champPrefab, panelToInstantiate.transform, false);
            tempGO.GetComponent<Image>().sprite = shardToUse.minImage;
            tempGO.GetComponent<ChampionSelectItem>().championShard = shardToUse;
            tempGO.name = shardToUse.shardName;
        }

        loadedAssetBundle.Unload(false);
    }

    private void OnDisable()
    {
        redImageEffect.SetActive(false);
    }


    // Update is called once per frame
    void Update()
    {

        //Preventing ban if you have nothing selected
        if (champSelect.instance.selectedShard != null)
        {
            banButton.interactable = true;
        }
        else
        {
            banButton.interactable = false;
        }

        // Once bans reach zero, the enemy bans show and the draft moves on to the pick phase.
        // enemyBanned needs at least as many slots as enemyBannedShards.
        if (bansLeft <= 0)
        {
            champSelect.instance.selectedShard = null;
            Destroy(banChampionSelectPanel);
            banButton.enabled = false;
            for (int i = 0; i < enemyBannedShards.Count; i++)
            {
                enemyBanned[i].sprite = enemyBannedShards[i].minImage;
            }
            finalisationPanel.SetActive(true);
            champSelect.instance.phase = 2;
        }
        else
        {
            // When the timer runs out with bans still left, the timer is restarted and a ban is
            // made with whatever is selected, which may be nothing.
            if (champSelect.instance.timer <= 0)
            {
                champSelect.instance.SetTimer(20f, 1, 1);
                BanChampion();
            }
        }

    }

    public void BanChampion()
    {
        // selectedShard is a ChampionSelectItem here; marking it banned disables its button
        // through that item's own Update.
        if (champSelect.instance.selectedShard != null)
        {
            champSelect.instance.selectedShard.isBanned = true;
            champSelect.instance.background.sprite = champSelect.instance.defaultBackground;
        }
        AudioManager.instance.Play("Ban champion");
        if (champSelect.instance.selectedShard != null)
        {
            // bannedShards.Count is the index of the next ally slot, and it only grows after the
            // slot is filled. So allyBanned needs at least startingBans entries.
            allyBanned[bannedShards.Count].sprite = champSelect.instance.selectedShard.championShard.minImage;
        }
        else
        {
            allyBanned[bannedShards.Count].sprite = GameManager.instance.unknownChampion;
        }
        Instantiate(banEffectPrefab, allyBanned[bannedShards.Count].gameObject.transform, false);
        if (champSelect.instance.selectedShard != null)
        {
            bannedShards.Add(champSelect.instance.selectedShard.championShard);
        }
        else
        {
            // The null placeholder keeps the slot index in step with the number of bans made, even
            // when a ban was made with nothing selected.
            bannedShards.Add(null);
        }
        champSelect.instance.selectedShard = null;
        bansLeft--;
        if (bansLeft > 0)
        {
            champSelect.instance.SetTimer(20f, 1, 1);
        }
        else
        {
            // After the last ban the placeholders are removed. i-- re-checks the index the removal
            // shifted an entry into. For example, [A, null, null, B] becomes [A, B].
            champSelect.instance.SetTimer(0f, 1, 1);
            for (int i = 0; i < champSelect.instance.banPhaseScript.bannedShards.Count; i++)
            {
                if (champSelect.instance.banPhaseScript.bannedShards[i] == null)
                {
                    champSelect.instance.banPhaseScript.bannedShards.RemoveAt(i);
                    i--;
                }
            }
        }
    }


}
