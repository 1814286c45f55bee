/*
 * Hides this object's parent panel and reopens the main rune panel.
 */
using UnityEngine;

public class ClosePanel : MonoBehaviour {
    public void SetPanelActive() {
        transform.parent.gameObject.SetActive(false);
        RunePanelControl.instance.mainRunePanel.SetActive(true);
    }
}
