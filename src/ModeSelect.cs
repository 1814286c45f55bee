/*
 * Menu panel that turns its toggles into the chosen mode and map every frame. It exposes itself
 * through a static instance set on enable, which later phases read; PickPhase checks mode.
 */
using UnityEngine;
using UnityEngine.UI;
using TMPro;

public class ModeSelect : MonoBehaviour
{
    public static ModeSelect instance;
    public GameObject champSelectPanelGO; 

    public Toggle[] toggles;
    public Toggle[] mapToggles;
    public TextMeshProUGUI usernameText;

    [Header("Selected")]
    public int mode; //0 = draft, 1 = fast fill
    public int difficulty; //0 = easy, 1 = normal, 2 = hard, 3 = tryhard 
    public int map; //1 = clouds, 2 = pisant, 3 = mainbase 1, 4 = mainbase 2

    [Header("Sprites")]
    public Sprite[] levelBorderImages;
    
    void OnEnable()
    {
        instance = this;

        AudioManager.instance.StopAll();
        AudioManager.instance.Play("Mode select music");
    }

    // Update is called once per frame
    void Update()
    {
        usernameText.text = PlayerStats.playerName;
        // Only the first mode toggle is checked: on means draft (0), anything else means fast fill
        // (1).
        if (toggles[0].isOn)
        {
            mode = 0;
        }
        else
        {
            mode = 1;
        }

        // The checks run in order, so if several map toggles are on the last one wins; with none
        // on, map keeps its last value.
        if (mapToggles[0].isOn)
        {
            map = 1;
        }
        if (mapToggles[1].isOn)
        {
            map = 2;
        }
        if (mapToggles[2].isOn)
        {
            map = 3;
        }
        if (mapToggles[3].isOn)
        {
            map = 4;
        }
    }

    public void ContinueButton()
    {
      champSelectPanelGO.SetActive(true);
      gameObject.SetActive(false);   
    }
}
