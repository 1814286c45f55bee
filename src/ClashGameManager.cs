/*
 * Runs a turn-based structure fight in which each side clicks down the other's buildings. Every
 * frame Update drops destroyed buttons from the front of each lane list, unlocks or locks the
 * front enemy targets by isPlayerTurn, and on the enemy's turn starts WaitForEnemy, which picks a
 * player target and calls Attack until it falls. Attack and EndAttack serve both the player's
 * panel buttons and that coroutine. When either champion button is gone, FinishGame turns the
 * player's clicks and the elapsed time into rewards and passes them to champSelect's fight phase.
 */
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using TMPro;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public class ClashGameManager : MonoBehaviour {
    public GameObject panelGO;
    public GameObject statsScreenGO;

    public static ClashGameManager instance;

    public Animator anim;

    [Header("Images")]
    public Image objectiveImage;

    [Header("Arrays")]
    public Sprite[] objectiveImages;
    public List<Structure> allyStrucutres;
    public List<Structure> enemyStructures;
    public GameObject[] isVictoryPanel;

    [Header("Buttons")]
    [Header("Player")]

    // Player lanes
    public List<Button> playerTop;
    public List<Button> playerMid;
    public List<Button> playerBot;
    public List<Button> playerNexus;
    public Button playerChampion;

    [Header("Enemy")]

    // Enemy lanes
    public List<Button> enemyTop;
    public List<Button> enemyMid;
    public List<Button> enemyBot;
    public List<Button> enemyNexus;
    public Button enemyChampion;

    public bool isVictory;

    /// <summary>
    /// Seconds this object has been active; FinishGame rounds it up to whole minutes.
    /// </summary>
    public float time;

    // Stats
    public float totalPlayerClicks;
    public float totalEnemyClicks;
    public float totalPlayerStructuresDestroyed;
    public float totalEnemyStructuresDestroyed;

    [Header("Others")]
    // Others
    public int playerAttackTokens;
    public int enemyAttackTokens;

    public bool isPlayerTurn;
    /// <summary>
    /// Keeps Update from starting a second WaitForEnemy while one is still waiting or attacking.
    /// </summary>
    bool coroutineIsStarted;

    public Structure selectedStructure;

    public BEScoreCountup beScore;
    public LevelScoreCountup levelScore;
    public MasteryScoreCountup masteryScore;

    private void Awake() {
        instance = this;
    }

    private void Update() {
        time += Time.deltaTime;

        // Checks if player has lost
        if (playerChampion == null) {
            isVictory = false;
            FinishGame();
            gameObject.SetActive(false);
        }

        // Checks if enemy has lost
        if (enemyChampion == null) {
            isVictory = true;
            FinishGame();
            gameObject.SetActive(false);
        }

        // Removes null values from lanes
        if (playerTop.Count > 0 && playerTop[0] == null) {
            playerTop.RemoveAt(0);
        }

        if (playerMid.Count > 0 && playerMid[0] == null) {
            playerMid.RemoveAt(0);
        }

        if (playerBot.Count > 0 && playerBot[0] == null) {
            playerBot.RemoveAt(0);
        }

        if (playerNexus.Count > 0 && playerNexus[0] == null) {
            playerNexus.RemoveAt(0);
        }

        // Removes null values from lanes
        if (enemyTop.Count > 0 && enemyTop[0] == null) {
            enemyTop.RemoveAt(0);
        }

        if (enemyMid.Count > 0 && enemyMid[0] == null) {
            enemyMid.RemoveAt(0);
        }

        if (enemyBot.Count > 0 && enemyBot[0] == null) {
            enemyBot.RemoveAt(0);
        }

        if (enemyNexus.Count > 0 && enemyNexus[0] == null) {
            enemyNexus.RemoveAt(0);
        }

        // Checks whose turn it is
        if (isPlayerTurn) {
            if (enemyTop.Count > 0) {
                enemyTop[0].interactable = true;
            }

            if (enemyMid.Count > 0) {
                enemyMid[0].interactable = true;
            }

            if (enemyBot.Count > 0) {
                enemyBot[0].interactable = true;
            }

            if (enemyTop.Count <= 0 && enemyMid.Count <= 0 && enemyBot.Count <= 0) {
                if (enemyNexus.Count > 0) {
                    enemyNexus[0].interactable = true;
                } else {
                    enemyChampion.interactable = true;
                }
            }
            

        } else {
            // The same targets are locked during the enemy's turn so the player cannot click them.
            if (enemyTop.Count > 0) {
                enemyTop[0].interactable = false;
            }

            if (enemyMid.Count > 0) {
                enemyMid[0].interactable = false;
            }

            if (enemyBot.Count > 0) {
                enemyBot[0].interactable = false;
            }

            if (enemyTop.Count <= 0 && enemyMid.Count <= 0 && enemyBot.Count <= 0) {
                if (enemyNexus.Count > 0) {
                    enemyNexus[0].interactable = false;
                } else {
                    enemyChampion.interactable = false;
                }
            }

            // The enemy acts only while it holds a token and the attack panel is closed.
            if (enemyAttackTokens > 0 && !panelGO.activeInHierarchy && !coroutineIsStarted) {
                coroutineIsStarted = true;
                StartCoroutine(WaitForEnemy());
            }
        }
    }

    IEnumerator WaitForEnemy() {
        yield return new WaitForSeconds(3);
        
        // Targets the first standing player structure in the order top, mid, bot, nexus, then the
        // champion.
        if (playerTop.Count > 0) {
            playerTop[0].GetComponent<Structure>().SelectStructure();
        } else if (playerMid.Count > 0) {
            playerMid[0].GetComponent<Structure>().SelectStructure();
        } else if (playerBot.Count > 0) {
            playerBot[0].GetComponent<Structure>().SelectStructure();
        } else if (playerNexus.Count > 0) {
            playerNexus[0].GetComponent<Structure>().SelectStructure();
        } else {
            playerChampion.GetComponent<Structure>().SelectStructure();
        }

        // It presses once a frame until its target falls; the frame after the last press lets the
        // structure count for the enemy before the turn passes back.
        while (selectedStructure.health > 0) {
            Attack();
            yield return null;
        }
        EndAttack();

        coroutineIsStarted = false;
    }

    /// <summary>
    /// The panel's attack button: one click on the selected structure, counted for the side whose
    /// turn it is.
    /// </summary>
    public void Attack() {
        selectedStructure.health--;
        if (isPlayerTurn) {
            totalPlayerClicks++;
        } else {
            totalEnemyClicks++;
        }
    }

    /// <summary>
    /// Ends the attack: the panel closes and the turn passes to the other side, to the enemy only
    /// while it has a token.
    /// </summary>
    public void EndAttack() {
        panelGO.SetActive(false);
        // With isPlayerTurn true it stays true only when the enemy has no tokens; with it false it
        // always becomes true.
        isPlayerTurn = !isPlayerTurn || enemyAttackTokens <= 0;
    }

    /// <summary>
    /// Rewards scale with clicks, minutes rounded up and difficulty: 120 clicks over 90 seconds at
    /// difficulty 3 gives 120 * 2 * 3 = 720, so a win sets 14.4 level, 28.8 mastery and 72 BE,
    /// while a loss uses divisors twice as large and sets half of each.
    /// </summary>
    public void FinishGame() {
        if (isVictory) {
            levelScore.valueToAdd = (int)totalPlayerClicks * Mathf.Ceil(time / 60) * ModeSelect.instance.difficulty / 50;
            masteryScore.valueToAdd = (int)totalPlayerClicks * Mathf.Ceil(time / 60) * ModeSelect.instance.difficulty / 25;
            beScore.valueToAdd = (int)totalPlayerClicks * Mathf.Ceil(time / 60) * ModeSelect.instance.difficulty / 10;
            // Index 1 holds the victory panel and index 0 the defeat panel.
            isVictoryPanel[1].SetActive(true);
            AudioManager.instance.StopAll();
            AudioManager.instance.Play("Victory music");
        }

        if (!isVictory) {
            levelScore.valueToAdd = (int)totalPlayerClicks * Mathf.Ceil(time / 60) * ModeSelect.instance.difficulty / 100;
            masteryScore.valueToAdd = (int)totalPlayerClicks * Mathf.Ceil(time / 60) * ModeSelect.instance.difficulty / 50;
            beScore.valueToAdd = (int)totalPlayerClicks * Mathf.Ceil(time / 60) * ModeSelect.instance.difficulty / 20;
            isVictoryPanel[0].SetActive(true);
            AudioManager.instance.StopAll();
            AudioManager.instance.Play("Defeat music");
        }
        // Copies the values just computed onto champSelect's fight phase script.
        champSelect.instance.fightPhaseScript.xpReward = levelScore.valueToAdd;
        champSelect.instance.fightPhaseScript.masteryReward = masteryScore.valueToAdd;
        champSelect.instance.fightPhaseScript.beReward = beScore.valueToAdd;
    }

    /// <summary>
    /// Swaps this screen for the one holding the mastery counter.
    /// </summary>
    public void EnableStatScreen() {
        masteryScore.gameObject.SetActive(true);
        gameObject.SetActive(false);
    }
}
