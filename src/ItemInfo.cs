/*
 * Opens the shared disenchant panel for the shard item this component sits on.
 */
using UnityEngine;
using UnityEngine.UI;
using TMPro;

public class ItemInfo : MonoBehaviour
{
    public Shard shardObject;

    public void SetItemInfo()
    {
        DisenchantPanel.instance.itemInfoScript = this;
        DisenchantPanel.instance.gameObject.SetActive(true);
        // Places the panel 92 units to the right of this item.
        DisenchantPanel.instance.disenchantPanelGO.transform.position = gameObject.transform.position + new Vector3(92,0,0);
    }
}
