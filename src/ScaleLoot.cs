/*
 * Every frame, resizes each loot panel to fit its children at four per row, then sets the main
 * container's height from the total number of rows. Panel widths are kept; only the heights
 * change.
 */
using UnityEngine;
using UnityEngine.UI;

public class ScaleLoot : MonoBehaviour
{
    public RectTransform materialPanel;
    public GameObject materialPanelGO;
    public RectTransform championPanel;
    public GameObject championPanelGO;
    public RectTransform skinsPanel;
    public GameObject skinsPanelGO;
    public RectTransform wardSkinsPanel;
    public GameObject wardSkinsPanelGO;
    public RectTransform summonerIconsPanel;
    public GameObject summonerIconPanelGO;

    public RectTransform Main;


    private void Update()
    {
        float materialTemp;
        // Dividing by 4f and then rounding up gives the row count. For example, 9 children give
        // 2.25, which becomes 3 rows, and 0 children give 0 rows.
        materialTemp = materialPanelGO.transform.childCount / 4f;
        materialTemp = Mathf.Ceil(materialTemp);
        // The height is 45 plus 90 per row, written as 100 minus 10 per row, so 3 rows give 45 +
        // 300 - 30 = 315.
        materialPanel.sizeDelta = new Vector2(materialPanel.sizeDelta.x, 45 + materialTemp * 100 - materialTemp * 10);
        float championTemp;
        championTemp = championPanelGO.transform.childCount / 4f;
        championTemp = Mathf.Ceil(championTemp);
        championPanel.sizeDelta = new Vector2(championPanel.sizeDelta.x, 45 + championTemp * 100 - championTemp * 10);
        float skinTemp;
        skinTemp = skinsPanelGO.transform.childCount / 4f;
        skinTemp = Mathf.Ceil(skinTemp);
        skinsPanel.sizeDelta = new Vector2(skinsPanel.sizeDelta.x, 45 + skinTemp * 100 - skinTemp * 10);
        float summonerIconTemp;
        summonerIconTemp = summonerIconPanelGO.transform.childCount / 4f;
        summonerIconTemp = Mathf.Ceil(summonerIconTemp);
        summonerIconsPanel.sizeDelta = new Vector2(summonerIconsPanel.sizeDelta.x, 45 + summonerIconTemp * 100 - summonerIconTemp * 10);
        float totalRows;
        // The row counts from the four resized panels are added together.
        totalRows = championTemp + materialTemp + skinTemp + summonerIconTemp;
        // The main container uses 90 per row with no 45-unit header allowance. For example, rows
        // of 3 + 1 + 0 + 2 = 6 give a height of 540.
        Main.sizeDelta = new Vector2(Main.sizeDelta.x, totalRows * 90);
    }
}
