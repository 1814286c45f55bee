/*
 * A skin choice in a toggle list. While its toggle is on, it applies its skin every frame: to the
 * current ally in champion select, or, outside champion select, to the ItemInfoPanel preview.
 */
using UnityEngine;
using UnityEngine.UI;

public class SelectableSkin : MonoBehaviour
{
    public Toggle toggle;
    public Image skinImage;
    public Shard skin;
    private void OnEnable()
    {
        if(champSelect.instance != null)
        {
            toggle.group = champSelect.instance.finalisePhaseScript.toggleGroup;
        }
    }
    private void Update()
    {
        if (toggle.isOn)
        {
            if(champSelect.instance != null)
            {
                // A skin named like the ally's main shard is the default entry, so choosing it
                // clears skinShard instead of storing the champion as its own skin.
                if (champSelect.instance.allyTeamScripts[champSelect.instance.currentIndex].mainShard.shardName !=
                    skin.shardName)
                {
                    champSelect.instance.allyTeamScripts[champSelect.instance.currentIndex].skinShard = skin;
                }
                else
                {
                    champSelect.instance.allyTeamScripts[champSelect.instance.currentIndex].skinShard = null;
                }
            }
            else
            {
                SetImageAndText();
            }
           
        }
    }

    public void SetImageAndText()
    {
        ItemInfoPanel.instance.championImage.sprite = skin.image;
        ItemInfoPanel.instance.championNameText.text = skin.shardName;
    }
}
