/*
 * Button handlers for a panel. Opening it hides the chest, fragment forge and champion shard
 * objects, and neither close method shows them again. The buy panel closes on its own.
 */
using UnityEngine;
using UnityEngine.UI;

public class ShowPanel : MonoBehaviour
{
    public GameObject chestGO;
    public GameObject fragmentForgeGO;
    public GameObject championShardGO;
    public GameObject panel;
    public GameObject buyPanel;

    public void ShowPanelButton()
    {
    
  
        panel.SetActive(true);
        chestGO.SetActive(false);
        fragmentForgeGO.SetActive(false);
        championShardGO.SetActive(false);

    }
    public void ClosePanel()
    {

        panel.SetActive(false);

    }
    public void CloseBuyPanel()
    {
        buyPanel.SetActive(false);
    }
}
