/*
 * Runs champion select as numbered phases, 1 ban, 2 pick, 3 loadout and 4 fight, with Update
 * enabling only the phase script that matches phase and disabling the one before it. The map sets
 * how many slots each team has, and Start removes the unused slot images and collects one Player
 * per remaining ally slot. During picks, LockInShard locks the player's choice into the slot at
 * currentIndex, draws a random enemy champion that clashes with no pick or ban, and moves on until
 * the teams are full, then switches to phase 3. A shared countdown drives the two timer fill
 * images.
 */
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using TMPro;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public class champSelect : MonoBehaviour {
    [Header("Team shards")]
    public List<Shard> allyTeam;
    public List<Shard> enemyTeam;

    [Header("Team scripts")]
    public List<Player> allyTeamScripts;
    public GameObject allyTeamGO;
    public ChampionSelectItem selectedShard;
    public TextMeshProUGUI titleText;

    [Header("Champion images")]
    public List<Image> allyTeamImages;
    public List<Image> enemyTeamImages;

    [Header("Effect images")]
    public List<Image> allyTeamEffectImages;
    public List<Image> enemyTeamEffectImages;

    public GameObject lockInEffectPrefab;

    public static champSelect instance;

    [Header("Others")]
    public GameObject champPrefab;
    public GameObject champPanel;
    public GameObject upgradePanel;
    public GameObject circlesGO;
    public Image background;
    public GameObject videoBackground;
    public Sprite defaultBackground;

    public BanPhase banPhaseScript;
    public PickPhase pickPhaseScript;
    public FinalisePhase finalisePhaseScript;
    public FightPhase fightPhaseScript;

    [Header("Timer")]
    public float timer;
    public float maxTime;
    public TextMeshProUGUI timerText;
    public Image leftTimer;
    public Image rightTimer;
    public Sprite[] timerImages;

    [Header("Main")]
    public int phase;
    public int teamSize;
    /// <summary>
    /// Slot being picked for; it indexes the ally lists and, except on map 4, the enemy images.
    /// </summary>
    public int currentIndex;

    private void Awake() {
        instance = this;
        AudioManager.instance.StopAll();

        // Maps 1, 2 and 3 give five, three and one slots; map 4 has one slot and also removes all
        // five enemy slot roots, and later code skips enemy images when map is 4.
        switch (ModeSelect.instance.map) {
            case 1:
                teamSize = 5;
                break;
            case 2:
                teamSize = 3;
                break;
            case 3:
                teamSize = 1;
                break;
            case 4:
                teamSize = 1;
                for (int i = 0; i < 5; i++) {
                    Destroy(enemyTeamImages[i].transform.parent.transform.parent.transform.parent.gameObject);
                }
                break;
        }
    }

    private void Start() {
        // Mode 0 starts at the pick phase and removes the ban summary panel.
        if (ModeSelect.instance.mode == 0) {
            phase = 2;
            Destroy(banPhaseScript.showAllBannedPanelGO);
        } else {
            phase = 1;
        }

        

        //Destroys the teams images, based on the current game mode.
        for (int i = teamSize; i < 5; i++) {
            Destroy(allyTeamImages[i].transform.parent.transform.parent.transform.parent.gameObject);
        }

        for (int i = teamSize; i < 5; i++) {
            Destroy(enemyTeamImages[i].transform.parent.transform.parent.transform.parent.gameObject);
        }

        for (int i = teamSize; i < 5; i++) {
            if (allyTeamImages[i] == null) {
                allyTeamImages.RemoveAt(i);
            }
        }

        // Child i of allyTeamGO becomes allyTeamScripts[i], so the scripts line up with the slot
        // images by index.
        for (int i = 0; i < teamSize; i++) {
            allyTeamScripts.Add(allyTeamGO.transform.GetChild(i).GetComponent<Player>());
        }
    }

    private void Update() {
        // In phases 3 and 4 currentIndex has moved past the last slot, so the preview is skipped
        // there.
        if (phase != 3 && phase != 4) {
            if (selectedShard != null) {
                allyTeamImages[currentIndex].sprite = selectedShard.championShard.minImage;
            } else if (allyTeamImages[currentIndex] != null) {
                allyTeamImages[currentIndex].sprite = GameManager.instance.transparentTexture;
            }
        }
        

        // Timer
        leftTimer.fillAmount = timer / maxTime;
        // Both images show the same fraction, e.g. 18 seconds left of 30 fills them to 0.6.
        rightTimer.fillAmount = timer / maxTime;

        if (timer > 0) {
            leftTimer.transform.parent.gameObject.SetActive(true);
            rightTimer.transform.parent.gameObject.SetActive(true);

            timerText.text = timer.ToString("n0");
            timer -= Time.deltaTime;
        } else {
            timerText.text = string.Empty;
            leftTimer.transform.parent.gameObject.SetActive(false);
            rightTimer.transform.parent.gameObject.SetActive(false);
        }

        // Each case disables the previous phase's script and enables its own only if it is off.
        switch (phase) {
            case 1:
                titleText.text = "Ban a champion!";
                pickPhaseScript.enabled = false;
                if (!banPhaseScript.enabled) {
                    banPhaseScript.enabled = true;
                }
                break;
            case 2:
                titleText.text = "Pick a champion!";
                banPhaseScript.enabled = false;
                if (!pickPhaseScript.enabled) {
                    pickPhaseScript.enabled = true;
                }
                break;
            case 3:
                pickPhaseScript.enabled = false;
                if (!finalisePhaseScript.enabled) {
                    finalisePhaseScript.enabled = true;
                }

                titleText.text = "Choose your loadout!";
                // Phase 3 removes the champion grid, as picks are over.
                Destroy(champPanel);
                break;
            case 4:
                finalisePhaseScript.enabled = false;
                if (!fightPhaseScript.enabled) {
                    fightPhaseScript.enabled = true;
                }
                break;
        }
    }

    public void LockInShard() {
        if (phase == 2) {
            AudioManager.instance.Play("Lock in");
            // Reading allyTeam[currentIndex] below relies on allyTeam holding one entry per slot
            // locked so far.
            allyTeam.Add(selectedShard.championShard);
            allyTeamScripts[currentIndex].mainShard = selectedShard.championShard;

            GameObject spawnedEffect = Instantiate(lockInEffectPrefab, allyTeamScripts[currentIndex].gameObject.transform, false);
            // Moving the effect to the first sibling draws it behind the slot's other UI elements.
            spawnedEffect.transform.SetAsFirstSibling();
            selectedShard.GetComponent<Button>().interactable = false;
            allyTeamImages[currentIndex].sprite = allyTeam[currentIndex].minImage;
            background.sprite = defaultBackground;

            // The enemy pick is the asset named "New shard N", with N drawn from 0 up to
            // numberOfChampions - 1.
            Shard loadedShard = pickPhaseScript.championsBundle.LoadAsset<Shard> ("New shard " + Random.Range(0, PlayerStats.instance.numberOfChampions));

            if (ModeSelect.instance.mode == 0) {
                // Prevent from having duplicate champions
                while (allyTeam.Any(i => i.shardName == loadedShard.shardName) || enemyTeam.Any(i => i.shardName == loadedShard.shardName)) {
                    Debug.LogError("Duplicate");
                    loadedShard = pickPhaseScript.championsBundle.LoadAsset<Shard>("New shard " + Random.Range(0, PlayerStats.instance.numberOfChampions));
                }
            } else {
                // Outside mode 0 a pick is also redrawn if either side banned it; the loop repeats
                // until the name is on none of the lists.
                while (banPhaseScript.bannedShards.Any(i => i.shardName == loadedShard.shardName) 
                    || banPhaseScript.enemyBannedShards.Any(i => i.shardName == loadedShard.shardName) 
                    || allyTeam.Any(i => i.shardName == loadedShard.shardName) 
                    || enemyTeam.Any(i => i.shardName == loadedShard.shardName)) {
                    Debug.LogError("Duplicate");
                    loadedShard = pickPhaseScript.championsBundle.LoadAsset<Shard> ("New shard " + Random.Range(0, PlayerStats.instance.numberOfChampions));
                }
            }
            
            enemyTeam.Add(loadedShard);

            if (ModeSelect.instance.map != 4) {
                enemyTeamImages[currentIndex].sprite = loadedShard.minImage;
            }
            


            // The player's grid entry for the enemy's champion is flagged isSelected.
            for (int i = 0; i < pickPhaseScript.availableChamps.Count; i++) {
                if (pickPhaseScript.availableChamps[i].championShard.shardName == loadedShard.shardName) {
                    pickPhaseScript.availableChamps[i].isSelected = true;
                }
            }

            Debug.Log("Added " + loadedShard.shardName);
            StartCoroutine(EnemyLockInShard());

            // While slots remain, the highlight moves to the next slot and a 30-second timer
            // starts; EffectImageStatus is called on both sides of the increment so it switches
            // the old slot off and the new one on.
            if (currentIndex < teamSize - 1) {
                EffectImageStatus(false);
                currentIndex++;
                EffectImageStatus(true);
                // Start timer
                SetTimer(30, 0, 0);
            } else {
                EffectImageStatus(false);
                currentIndex++;
                // Unload(false) frees the bundle but keeps the shards already loaded from it,
                // which both teams still reference.
                pickPhaseScript.championsBundle.Unload(false);
                phase = 3;
                SetTimer(0, 0, 0);

                
                
            }
            // Clearing the choice makes the next slot show the transparent placeholder until a new
            // champion is chosen.
            selectedShard = null;
        }
    }

    /// <summary>
    /// Waits one frame and does nothing more.
    /// </summary>
    public IEnumerator EnemyLockInShard() {
        yield return null;
    }

    public void EffectImageStatus(bool trueOrFalse) {
        allyTeamEffectImages[currentIndex].gameObject.SetActive(trueOrFalse);
        if (ModeSelect.instance.map != 4) {
            enemyTeamEffectImages[currentIndex].gameObject.SetActive(trueOrFalse);
        }
    }

    public void ConfirmFinalisationChoices() {
        phase = 4;
    }

    public void SetTitle(string _titleText) {
        titleText.text = _titleText;
    }

    /// <summary>
    /// The two ints index timerImages for the left and right fill sprites; a time of zero hides the
    /// timer on the next frame.
    /// </summary>
    public void SetTimer(float _timeToSet, int _leftTimer, int _rightTimer) {
        maxTime = _timeToSet;
        timer = maxTime;
        leftTimer.sprite = timerImages[_leftTimer];
        rightTimer.sprite = timerImages[_rightTimer];
    }
}
