/*
 * Switches one editor-assigned panel object on or off through two public methods that take no
 * arguments.
 */
using UnityEngine;

public class PreventionPanelActivator : MonoBehaviour
{
    public GameObject preventionPanel;

    public void DisablePreventionPanel()
    {
        preventionPanel.SetActive(false);
    }

    public void EnablePreventionPanel()
    {
        preventionPanel.SetActive(true);
    }
}
