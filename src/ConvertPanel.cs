/*
 * Trades the two essences through two sliders whose maximums follow the current balances each
 * frame: orange to blue one for one, and blue to orange at moreOELevel * 0.2 per point, rounded
 * down.
 */
using TMPro;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;

public class ConvertPanel : MonoBehaviour {
    public Slider beSlider;
    public Slider oeSlider;

    public TextMeshProUGUI[] beTexts;
    public TextMeshProUGUI[] oeTexts;

    void Update() {
        beSlider.maxValue = Currency.orangeEssence;
        oeSlider.maxValue = Currency.blueEssence;

        beTexts[0].text = "-" + beSlider.value.ToString("n0");
        beTexts[1].text = "+" + beSlider.value.ToString("n0");

        oeTexts[0].text = "-" + oeSlider.value.ToString("n0");
        // The preview uses the same formula as BEToOE, e.g. 100 blue at moreOELevel 3 shows +60,
        // and 0 at moreOELevel 0.
        oeTexts[1].text = "+" + Mathf.Floor(oeSlider.value * PlayerStats.instance.runeStats.moreOELevel * 0.2f).ToString("n0");
    }

    public void OEToBE() {
        if (beSlider.value > 0) {
            // Re-checks the balance here, since the slider limit is only refreshed once per frame
            // in Update.
            if (Currency.orangeEssence >= beSlider.value) {
                Currency.orangeEssence -= beSlider.value;
                Currency.blueEssence += beSlider.value;
                SaveGameLoot.instance.SaveGame();
            }
        }
    }

    public void BEToOE() {
        if (oeSlider.value > 0) {
            if (Currency.blueEssence >= oeSlider.value) {
                Currency.blueEssence -= oeSlider.value;
                Currency.orangeEssence += Mathf.Floor(oeSlider.value * PlayerStats.instance.runeStats.moreOELevel * 0.2f);
                SaveGameLoot.instance.SaveGame();
            }
        }
    }

    public void ClosePanel() {
        gameObject.transform.parent.gameObject.SetActive(false);
    }
}
