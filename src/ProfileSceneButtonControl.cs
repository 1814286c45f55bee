/*
 * Main-menu button and three tab buttons for the profile scene. Each tab method turns its own
 * panel on and the other two off, so exactly one of stats, inventory and collection shows after
 * any tab click.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class ProfileSceneButtonControl : MonoBehaviour
{
    public GameObject statsPanel;
    public GameObject inventoryPanel;
    public GameObject collectionPanel;

    public void ToMainMenuScene()
    {
        SceneManager.LoadScene("Main");
    }

    public void StatsButton()
    {
        statsPanel.SetActive(true);
        inventoryPanel.SetActive(false);
        collectionPanel.SetActive(false);
    }
    public void InventoryButton()
    {
        statsPanel.SetActive(false);
        inventoryPanel.SetActive(true);
        collectionPanel.SetActive(false);
    }

    public void CollectionButton()
    {
        statsPanel.SetActive(false);
        inventoryPanel.SetActive(false);
        collectionPanel.SetActive(true);
    }
}
