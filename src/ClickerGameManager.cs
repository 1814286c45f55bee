/*
 * Drives the player's side of the lane clicker game: taps earn gold, gold buys minions sent down
 * the chosen lane, and Update refreshes the champion portraits, gold, clock and lane highlight
 * every frame.
 */
using TMPro;
using UnityEngine;
using UnityEngine.UI;

public class ClickerGameManager : MonoBehaviour {
    public int gold;
    public int totalGold;
    public int minionKills;
    public float gameDuration;

    public bool isVictory;

    public TextMeshProUGUI goldText;
    public TextMeshProUGUI timeText;
    public Image playerImage;
    public Image playerGameImage;
    public Image enemyGameImage;
    public RuntimeAnimatorController[] laneAnimations;
    public GameObject[] minions;
    public GameObject statScreen;
    public GameObject earnGoldEffect;
    public GameObject parentGO;
    public Button[] laneButtons;
    public int currentLaneIndex;
    public Color disabledColor;

    public static ClickerGameManager instance;

    public GameObject[] victoryOrDefeatGos;

    private void OnEnable() {
        instance = this;
        AudioManager.instance.Play("Summoners rift music");
    }

    private void Update() {
        playerGameImage.sprite = ChampionSelect.instance.selectedShard.minImage;
        enemyGameImage.sprite = ChampionSelect.instance.enemyShard.minImage;
        playerImage.sprite = ChampionSelect.instance.selectedShard.minImage;
        goldText.text = gold.ToString("n0");

        gameDuration += Time.deltaTime;
        // Shows minutes and zero-padded seconds, e.g. 75 seconds reads 1:15.
        timeText.text = string.Format("{0:0}:{1:00}", Mathf.Floor(gameDuration / 60), Mathf.Floor(gameDuration % 60));

        // Only the lane at currentLaneIndex is drawn white; every other button is tinted with
        // disabledColor.
        for (int i = 0; i < laneButtons.Length; i++) {
            if (i == currentLaneIndex) {
                laneButtons[i].image.color = Color.white;
            } else {
                laneButtons[i].image.color = disabledColor;
            }
        }
    }

    public void ChangeLane(int index) {
        currentLaneIndex = index;
    }

    /// <summary>
    /// Minion index n costs (n + 1) * 25 gold, e.g. index 2 costs 75; with too little gold nothing
    /// happens.
    /// </summary>
    public void SpawnMinion(int index) {
        if (gold >= (1 + index) * 25) {
            gold -= (1 + index) * 25;

            GameObject minion = Instantiate(minions[index], parentGO.transform, false);
            minion.GetComponent<Animator>().runtimeAnimatorController = laneAnimations[currentLaneIndex];
        }
    }

    public void EarnGold() {
        // Spawns the gold effect at the first touch, converted to world space and flattened to z =
        // 0, then removes it after two seconds.
        GameObject earnGoldFromButtonClick = Instantiate(earnGoldEffect, 
            Camera.main.ScreenToWorldPoint(Input.touches[0].position), Quaternion.identity, gameObject.transform.parent);
        earnGoldFromButtonClick.transform.position = new Vector3(earnGoldFromButtonClick.transform.position.x, earnGoldFromButtonClick.transform.position.y, 0);
        Destroy(earnGoldFromButtonClick, 2);

        gold ++;
        totalGold ++;
    }

    /// <summary>
    /// Hides the game and shows the stat screen.
    /// </summary>
    public void EnableStatScreen() {
        gameObject.SetActive(false);
        statScreen.SetActive(true);
    }
}
