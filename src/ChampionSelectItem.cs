/*
 * Represents one clickable champion entry. Update disables its button while the entry is selected
 * or banned. SetShard clears the previous item's selection and makes this entry champSelect's
 * selected item. It also shows the shard's image as the background.
 */
using TMPro;
using UnityEngine;
using UnityEngine.UI;

public class ChampionSelectItem : MonoBehaviour
{
    public Shard championShard;
    public TextMeshProUGUI nameText;
    public Button selectButton;
    public bool isBanned;
    public bool isSelected;

    void Start()
    {
        nameText.text = championShard.shardName;
    }

    private void Update()
    {
        if(isSelected || isBanned)
        {
            selectButton.interactable = false;
        }
        else
        {
            selectButton.interactable = true;
        }
    }

    public void SetShard()
    {
        // On the quick champion select screen there is no draft, so the choice goes to ChampionSelect.
        if(champSelect.instance == null)
        {
            ChampionSelect.instance.selectedShard = championShard;
            return;
        }
        if(champSelect.instance.selectedShard != null)
        {
            // Only one item stays marked as selected, so the earlier item's button becomes usable
            // again.
            champSelect.instance.selectedShard.isSelected = false;
        }
        champSelect.instance.selectedShard = this;
        isSelected = true;
        champSelect.instance.background.sprite = championShard.image;
    }
}
