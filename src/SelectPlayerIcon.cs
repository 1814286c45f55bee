/*
 * Shows the player's owned summoner icons in pages of 32 image slots. OnEnable rebuilds the owned
 * list from PlayerInventory and fills page 1. SwitchPage, driven by the page buttons, shifts the
 * page and refills every slot, using GameManager's unknownChampion sprite for slots past the end
 * of the list. Update keeps the page label and the decrease button in step with page each frame.
 * OnDisable empties the list, so the next opening reads the inventory afresh.
 */
using System.Collections.Generic;
using TMPro;
using UnityEngine;
using UnityEngine.UI;

public class SelectPlayerIcon : MonoBehaviour
{
    public Image[] iconImages;
    /// <summary>
    /// Holds only icons whose shardStat.isOwned is true, in inventory order. Slot k of page p shows
    /// entry (p - 1) * 32 + k.
    /// </summary>
    public List<Shard> ownedIcons;
    public TextMeshProUGUI pageText;
    public Button increaseButton;
    public Button decreaseButton;
    public int page;

    void OnEnable()
    {
        page = 1;

        ownedIcons = new List<Shard>();

        for (int i = 0; i < PlayerInventory.instance.playerSummonerIcons.Count; i++)
        {
            if(PlayerInventory.instance.playerSummonerIcons[i].shardObject.shardStat.isOwned == true)
            {
                ownedIcons.Add(PlayerInventory.instance.playerSummonerIcons[i].shardObject);
            }
        }

        int trackerIndex = 0;
        // Assumes iconImages holds at least 32 slots. trackerIndex equals i in both branches, so
        // slot i shows owned icon i or the unknown sprite.
        for (int i = 0; i < 32; i++)
        {
            if(i < ownedIcons.Count)
            {
                iconImages[trackerIndex].sprite = ownedIcons[i].image;
                trackerIndex++;
            }
            else
            {
                iconImages[i].sprite = GameManager.instance.unknownChampion;
            }
        }
    }

    void OnDisable()
    {
        ownedIcons = new List<Shard>();
    }

    void Update()
    {
        if(page == 1)
        {
            // SwitchPage applies no bound of its own, so this disabled button is what stops page
            // from going below 1.
            decreaseButton.interactable = false;
            pageText.text = "Showing icons 1 - 32";
        }
        else
        {
            decreaseButton.interactable = true;
            // For page 3, (3 - 1) * 32 + 1 = 65 and 3 * 32 = 96, giving "Showing icons 65 - 96".
            // The upper figure is not capped at the owned count.
            pageText.text = "Showing icons " + ((page - 1) * 32 + 1).ToString() + " - " + ((page) * 32).ToString();
        }
    }

    public void SwitchPage(int increaseOrDecrease)
    {
        page += increaseOrDecrease;

        if(page == 1)
        {
            int trackerIndex = 0;
            for (int i = 0; i < 32; i++)
            {
                if (i < ownedIcons.Count)
                {
                    iconImages[trackerIndex].sprite = ownedIcons[i].image;
                    trackerIndex++;
                }
                else
                {
                    iconImages[trackerIndex].sprite = GameManager.instance.unknownChampion;
                    trackerIndex++;
                }
            }
        }
        else
        {
            int trackerIndex = 0;
            // Page 3 reads owned indices 64 to 95 into slots 0 to 31. The page 1 branch above is
            // this same walk starting from 0.
            for (int i = (page - 1) * 32; i < (32) * page; i++)
            {
                if (i < ownedIcons.Count)
                {
                    iconImages[trackerIndex].sprite = ownedIcons[i].image;
                    trackerIndex++;
                }
                else
                {
                    iconImages[trackerIndex].sprite = GameManager.instance.unknownChampion;
                    trackerIndex++;
                }
            }
        }
    }

    public void SelectIcon()
    {
        // Saves the icon chosen with SelectableIcon.SelectIcon and closes the panel.
        SaveGameLoot.instance.SaveGame();
        gameObject.SetActive(false);
    }

    public void TogglePanel(bool trueOrFalse)
    {
        gameObject.SetActive(trueOrFalse);
    }
}
