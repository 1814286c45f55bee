/*
 * Lists the skins of the champion shown in ItemInfoPanel as toggles under panel. On enable it
 * takes that champion as both the source and the selected skin, then builds the entries. Each
 * frame it writes selectedSkin's image and name back to ItemInfoPanel. On disable it destroys the
 * entries and calls ItemInfoPanel.SkinList(false).
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class SkinListPanelControl : MonoBehaviour
{
    public Shard championShard;
    public List<Shard> skinList;
    public Shard selectedSkin;
    public GameObject prefab;
    public GameObject panel;
    public ToggleGroup toggleGroup;

    private void OnEnable()
    {
        championShard = ItemInfoPanel.instance.championShard;
        selectedSkin = championShard;
        ShowAllAvailableSkins(championShard);
    }

    private void OnDisable()
    {
        // Destroy takes effect at the end of the frame, so childCount stays the same while this
        // loop walks every child by index.
        for (int i = 0; i < panel.transform.childCount; i++)
        {
            Destroy(panel.transform.GetChild(i).gameObject);

        }

        ItemInfoPanel.instance.SkinList(false);
    }

    private void Update()
    {
        ItemInfoPanel.instance.championImage.sprite = selectedSkin.image;
        ItemInfoPanel.instance.championNameText.text = selectedSkin.shardName;

    }

    /// <summary>
    /// A champion with three skins gets four entries: the champion itself first, switched on, then
    /// one per skins entry resolved through GetSkin, all in one toggle group.
    /// </summary>
    public void ShowAllAvailableSkins(Shard defaultShard)
    {
        GameObject skinGO = Instantiate(prefab, panel.transform, false);
        SelectableSkin defaultSkinObject = skinGO.GetComponent<SelectableSkin>();
        defaultSkinObject.skin = defaultShard;                                   //DEFAULT SKIN
        defaultSkinObject.skinImage.sprite = defaultShard.image;
        defaultSkinObject.toggle.isOn = true;
        defaultSkinObject.toggle.group = toggleGroup;

        for (int i = 0; i < defaultShard.skins.Count; i++)
        {
            GameObject skinGO1 = Instantiate(prefab, panel.transform, false);
            SelectableSkin skinObject = skinGO1.GetComponent<SelectableSkin>();

            skinObject.skin = defaultShard.GetSkin(defaultShard.skins[i]);
            skinObject.skinImage.sprite = skinObject.skin.image;
            skinObject.toggle.isOn = false;
            skinObject.toggle.group = toggleGroup;
        }

       
    }
}
