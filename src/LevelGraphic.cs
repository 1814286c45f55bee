/*
 * Shows the player's level and XP in a main and a bottom display every frame, and picks a badge
 * sprite and main-bar color from the level tier.
 */
using UnityEngine;
using UnityEngine.UI;
using TMPro;

public class LevelGraphic : MonoBehaviour
{
    public Sprite[] sprites;
    public Image levelImage;
    public Image fillImage;
    public Image bottomFillImage;
    public TextMeshProUGUI levelText;
    public TextMeshProUGUI xpText;
    public TextMeshProUGUI bottomLevelText;
    public Color[] colors;

    private void Update()
    {
        levelText.text = PlayerStats.instance.playerLevel.ToString("n0");
        xpText.text = Mathf.Floor(PlayerStats.instance.playerXP).ToString("n0") + " / " + PlayerStats.instance.requiredXP.ToString("n0") + " XP";
        // Dividing by requiredXP * 1.05 keeps both bars short of full when XP equals the
        // requirement: 1 / 1.05 ≈ 0.95.
        fillImage.fillAmount = PlayerStats.instance.playerXP / (PlayerStats.instance.requiredXP * 1.05f);
        bottomFillImage.fillAmount = PlayerStats.instance.playerXP / (PlayerStats.instance.requiredXP * 1.05f);
        bottomLevelText.text = PlayerStats.instance.playerLevel.ToString("n0");

        // Tiers break at 30, 50 and then every 25 levels up to 175, giving eight indexes into
        // sprites and colors, so both arrays need at least eight entries. Level 80, for example,
        // falls below 100 and uses index 3. Only fillImage is recolored; bottomFillImage keeps its
        // own color.
        if (PlayerStats.instance.playerLevel < 30)
        {
            levelImage.sprite = sprites[0];
            fillImage.color = colors[0];
        } else if (PlayerStats.instance.playerLevel < 50)
        {
            levelImage.sprite = sprites[1];
            fillImage.color = colors[1];
        } else if (PlayerStats.instance.playerLevel < 75)
        {
            levelImage.sprite = sprites[2];
            fillImage.color = colors[2];
        } else if (PlayerStats.instance.playerLevel < 100)
        {
            levelImage.sprite = sprites[3];
            fillImage.color = colors[3];
        } else if (PlayerStats.instance.playerLevel < 125)
        {
            levelImage.sprite = sprites[4];
            fillImage.color = colors[4];
        } else if (PlayerStats.instance.playerLevel < 150)
        {
            levelImage.sprite = sprites[5];
            fillImage.color = colors[5];
        } else if (PlayerStats.instance.playerLevel < 175)
        {
            levelImage.sprite = sprites[6];
            fillImage.color = colors[6];
        } else
        {
            levelImage.sprite = sprites[7];
            fillImage.color = colors[7];
        }
    }
}
