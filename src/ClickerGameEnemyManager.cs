/*
 * Gives the enemy side a passive income and spends it on minion waves. Update restarts AddGold and
 * WaveSpawn every frame, and the isStarted and testBool flags stop a second copy from running
 * while one is waiting.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class ClickerGameEnemyManager : MonoBehaviour {
    public int gold;
    public int totalGold;
    public int difficulty;
    public int minionKills;
    bool isStarted;

    public RuntimeAnimatorController[] laneAnimations;
    public GameObject[] minions;

    public bool testBool;
    public GameObject parentGO;

    public static ClickerGameEnemyManager instance;

    private void OnEnable() {
        instance = this;
    }

    void Update() {
        difficulty = ModeSelect.instance.difficulty;

        if (!isStarted) {
            StartCoroutine(AddGold());
            isStarted = true;
        }

        if (!testBool) {
            StartCoroutine(WaveSpawn());
        }
    }

    public void SpawnMinion(int index, int lane) {
        GameObject minion = Instantiate(minions[index], parentGO.transform, false);
        minion.GetComponent<Animator>().runtimeAnimatorController = laneAnimations[lane];
    }

    /// <summary>
    /// Pays difficulty * 3 gold once per second, e.g. 6 at difficulty 2; clearing isStarted lets
    /// Update start the next payment.
    /// </summary>
    IEnumerator AddGold() {
        yield return new WaitForSeconds(1);
        gold += difficulty * 3;
        totalGold += difficulty * 3;
        isStarted = false;
    }

    IEnumerator WaveSpawn() {
        // From 25 to 125 gold it buys the largest minion it can and keeps the remainder, e.g. 80
        // gold gives index 2 and leaves 5; above 125 it spends 150 on index 5 in a random lane 0
        // to 2.
        if (gold <= 125 && gold >= 25) {
            testBool = true;
            int indexToSpawn = gold / 25 - 1;
            gold -= gold / 25 * 25;
            yield return new WaitForSeconds(1);
            SpawnMinion(indexToSpawn, ClickerGameManager.instance.currentLaneIndex);
            testBool = false;
        } else if (gold >= 25) {
            testBool = true;
            gold -= 25 * 6;
            yield return new WaitForSeconds(1);
            SpawnMinion(5, Random.Range(0, 3));
            testBool = false;
        }
    }
}
