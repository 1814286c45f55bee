/*
 * Draws the four idle timers from the IdleEarn singleton every frame: a fill bar, the reward
 * amount and the time left as minutes and seconds. It only reads IdleEarn's fields and changes
 * none of them.
 */
using UnityEngine;
using UnityEngine.UI;
using TMPro;

public class IdleEarnInterface : MonoBehaviour
{
    public Image beFill;
    public Image oeFill;
    public Image keyFill;
    public Image chestFill;
    public TextMeshProUGUI beRewardText;
    public TextMeshProUGUI oeRewardText;
    public TextMeshProUGUI keyRewardText;
    public TextMeshProUGUI chestRewardText;
    public TextMeshProUGUI beTimerLeft;
    public TextMeshProUGUI oeTimerLeft;
    public TextMeshProUGUI keyTimerLeft;
    public TextMeshProUGUI chestTimerLeft;

    private void Update()
    {
        // Fill is elapsed time over total time, so 30 of 60 seconds gives 0.5.
        beFill.fillAmount = IdleEarn.instance.BESeconds / IdleEarn.instance.maxBESeconds;
        oeFill.fillAmount = IdleEarn.instance.OESeconds / IdleEarn.instance.maxOESeconds;
        keyFill.fillAmount = IdleEarn.instance.keySeconds / IdleEarn.instance.maxKeySeconds;
        chestFill.fillAmount = IdleEarn.instance.chestSeconds / IdleEarn.instance.maxChestSeconds;

        // Rewards are shown exactly as set on IdleEarn; rune levels do not change them.
        beRewardText.text = IdleEarn.instance.BEReward.ToString();
        oeRewardText.text = IdleEarn.instance.OEReward.ToString();
        keyRewardText.text = IdleEarn.instance.keyReward.ToString();
        chestRewardText.text = IdleEarn.instance.chestReward.ToString();

        // The remaining float is truncated to whole seconds before it is split. For example, 60 -
        // 12.7 = 47.3 becomes 47 and shows 0:47, and 250 shows 4:10. {0:00} pads the seconds to
        // two digits.
        beTimerLeft.text = ((int)(IdleEarn.instance.maxBESeconds - IdleEarn.instance.BESeconds) / 60).ToString() + ":" + string.Format("{0:00}", (int)(IdleEarn.instance.maxBESeconds - IdleEarn.instance.BESeconds) % 60);
        oeTimerLeft.text = ((int)(IdleEarn.instance.maxOESeconds - IdleEarn.instance.OESeconds) / 60).ToString() + ":" + string.Format("{0:00}", (int)(IdleEarn.instance.maxOESeconds - IdleEarn.instance.OESeconds) % 60);
        keyTimerLeft.text = ((int)(IdleEarn.instance.maxKeySeconds - IdleEarn.instance.keySeconds) / 60).ToString() + ":" + string.Format("{0:00}", (int)(IdleEarn.instance.maxKeySeconds - IdleEarn.instance.keySeconds) % 60);
        chestTimerLeft.text = ((int)(IdleEarn.instance.maxChestSeconds - IdleEarn.instance.chestSeconds) / 60).ToString() + ":" + string.Format("{0:00}", (int)(IdleEarn.instance.maxChestSeconds - IdleEarn.instance.chestSeconds) % 60);
    }
}
