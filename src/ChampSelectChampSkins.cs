/*
 * Fills a panel with selectable skin entries for a champion shard: first one for the shard itself,
 * then one for each inventory skin whose belongingChampion equals that shard's shardName. Which
 * entry starts toggled on depends on the skin stored on the ally Player at champSelect's
 * currentIndex, so that Player and index must be set before ShowAllAvailableSkins runs. Each entry
 * is a prefab instance whose SelectableSkin receives the shard and its image.
 */
using UnityEngine;
using UnityEngine.UI;

public class ChampSelectChampSkins : MonoBehaviour {
    public Shard selectedSkin;

    public GameObject prefab;
    public GameObject panel;

    /// <summary>
    /// Set in Awake so other scripts can call ShowAllAvailableSkins without a reference; the last
    /// instance to wake is the one kept.
    /// </summary>
    public static ChampSelectChampSkins instance;

    void Awake() {
        instance = this;
    }

    public void ShowAllAvailableSkins(Shard defaultShard) {
        // No stored skin means the slot still uses the base look, so the default entry starts on
        // and every inventory skin starts off.
        if (champSelect.instance.allyTeamScripts[champSelect.instance.currentIndex].skinShard == null) {
            // Passing false keeps the prefab's local layout under the panel instead of preserving
            // its world position.
            GameObject spawnedSkin = Instantiate(prefab, panel.transform, false);
            SelectableSkin skinScript = spawnedSkin.GetComponent<SelectableSkin>();
            skinScript.skin = defaultShard;
            skinScript.skinImage.sprite = defaultShard.image;
            skinScript.toggle.isOn = true;

            for (int i = 0; i < PlayerInventory.instance.playerInventorySkins.Count; i++) {
                if (PlayerInventory.instance.playerInventorySkins[i].shardObject.belongingChampion == defaultShard.shardName) {
                    GameObject spawnedSkin1 = Instantiate(prefab, panel.transform, false);
                    SelectableSkin skinScript1 = spawnedSkin1.GetComponent<SelectableSkin>();
                    skinScript1.skin = PlayerInventory.instance.playerInventorySkins[i].shardObject;
                    skinScript1.skinImage.sprite = skinScript1.skin.image;
                    skinScript1.toggle.isOn = false;
                }
            }
        } else {
            GameObject spawnedSkin2 = Instantiate(prefab, panel.transform, false);
            SelectableSkin skinScript2 = spawnedSkin2.GetComponent<SelectableSkin>();
            skinScript2.skin = defaultShard;
            skinScript2.skinImage.sprite = defaultShard.image;
            skinScript2.toggle.isOn = false;

            for (int i = 0; i < PlayerInventory.instance.playerInventorySkins.Count; i++) {
                if (PlayerInventory.instance.playerInventorySkins[i].shardObject.belongingChampion == defaultShard.shardName) {
                    // Skins are matched by shardName rather than by reference, so the stored skin
                    // is toggled on even when it is a different Shard object with the same name.
                    if (champSelect.instance.allyTeamScripts[champSelect.instance.currentIndex].skinShard.shardName ==
                        PlayerInventory.instance.playerInventorySkins[i].shardObject.shardName) {
                        GameObject spawnedSkin1 = Instantiate(prefab, panel.transform, false);
                        SelectableSkin skinScript1 = spawnedSkin1.GetComponent<SelectableSkin>();
                        skinScript1.skin = PlayerInventory.instance.playerInventorySkins[i].shardObject;
                        skinScript1.skinImage.sprite = skinScript1.skin.image;
                        skinScript1.toggle.isOn = true;
                    } else {
                        GameObject spawnedSkin1 = Instantiate(prefab, panel.transform, false);
                        SelectableSkin skinScript1 = spawnedSkin1.GetComponent<SelectableSkin>();
                        skinScript1.skin = PlayerInventory.instance.playerInventorySkins[i].shardObject;
                        skinScript1.skinImage.sprite = skinScript1.skin.image;
                        skinScript1.toggle.isOn = false;
                    }
                    
                }
            }
        }
    }
}
