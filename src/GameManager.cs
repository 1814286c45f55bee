using System.Collections;
using System.Collections.Generic;
using TMPro;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Persistent singleton holding the shared sprites and the popup window, which shows one popup at a
/// time in the order they were asked for.
/// </summary>
public class GameManager : MonoBehaviour
{
    public static GameManager instance;

    [Header("Images")]
    public Sprite[] defaultImages;
    public Sprite transparentTexture;
    public Sprite unknownChampion;

    [Header("Popup window")]
    public GameObject popupWindow;
    public Image popupImage;
    public TextMeshProUGUI popupTitleText;
    public TextMeshProUGUI popupMainText;

    private Queue<PopupInfo> popupQueue = new Queue<PopupInfo>();
    private bool isShowingPopup;

    private void Awake()
    {
        if (instance != null)
        {
            Destroy(gameObject);
        }
        else
        {
            instance = this;
            DontDestroyOnLoad(gameObject);
        }
    }

    public void ShowPopupWindow(PopupInfo popupInfo)
    {
        popupQueue.Enqueue(popupInfo);
        if (!isShowingPopup)
        {
            StartCoroutine(ShowPopups());
        }
    }

    /// <summary>
    /// Each popup stays for its timeToStay seconds before the next one is shown.
    /// </summary>
    private IEnumerator ShowPopups()
    {
        isShowingPopup = true;
        while (popupQueue.Count > 0)
        {
            PopupInfo popup = popupQueue.Dequeue();
            popupImage.sprite = popup.mainImage;
            popupTitleText.text = popup.titleString;
            popupMainText.text = popup.mainString;
            popup.isShown = true;
            popupWindow.SetActive(true);
            yield return new WaitForSeconds(popup.timeToStay);
            popupWindow.SetActive(false);
        }
        isShowingPopup = false;
    }
}
