/*
 * Runs a quick champion pick: the player chooses one owned shard and locks in, then a random enemy
 * shard is drawn. After a countdown the game object is shown. phase decides what Update does when
 * timerTime reaches zero: 0 loads the Earn1 scene and 1 calls StartGame. The static instance is
 * set in Awake so that ChampionSelectItem can report a choice here.
 */
using System.Collections.Generic;
using UnityEngine.SceneManagement;
using TMPro;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.Video;

public class ChampionSelect : MonoBehaviour
{
    [Header("Shards")]
    public Shard selectedShard;
    public Shard enemyShard;
    public List<Shard> allyTeam;
    public List<Shard> enemyTeam;

    [Header("Main Gameobjects")]
    public GameObject panel;
    public GameObject championSelectPanel;
    public GameObject afterSelectPanel;
    public GameObject gameGO;
    public GameObject modeSelectPanel;

    [Header("Prefabs")]
    public GameObject prefab;

    [Header("Players")]
    public VideoPlayer playerPlayer;
    public GameObject playerCircleEffect;
    public VideoPlayer enemyPlayer;
    public GameObject enemyCircleEffect;

    [Header("Texts")]
    public TextMeshProUGUI timerText;
    public TextMeshProUGUI objectiveText;
    public TextMeshProUGUI usernameText;
    public TextMeshProUGUI allySelectedNameText;
    public TextMeshProUGUI enemySelectedNameText;
    public TextMeshProUGUI afterSelectChampionNameText;

    [Header("Images")]
    public Image allyCircleImage;
    public Image enemyCircleImage;
    public Image allyChampion;
    public Image enemyChampion;
    public Image afterSelectChampionImage;

    [Header("Others")]
    public int phase;
    public float timerTime;
    public Button lockInButton;
    [Header("Timer")]
    public static ChampionSelect instance;

    private void Awake()
    {
        instance = this;
        objectiveText.text = "Choose your champion";
    }

    private void OnEnable()
    {
        AudioManager.instance.StopAll();
        AudioManager.instance.Play("Champion select music");
    }

    void Start()
    {
        usernameText.text = PlayerStats.playerName;
        // The player gets 50 seconds to pick. If the count reaches zero while still in phase 0,
        // the Earn1 scene is loaded.
        timerTime = 50f;

        // Only owned shards get an item, and each item holds its shard so a click can report it.
        for (int i = 0; i < PlayerInventory.instance.playerInventoryChampions.Count; i++)
        {
            if (PlayerInventory.instance.playerInventoryChampions[i].shardObject.shardStat.isOwned)
            {
                GameObject tempGO = Instantiate(prefab, panel.transform, false);
                tempGO.GetComponent<Image>().sprite = PlayerInventory.instance.playerInventoryChampions[i].shardObject.minImage;
                tempGO.GetComponent<ChampionSelectItem>().championShard = PlayerInventory.instance.playerInventoryChampions[i].shardObject;
            }
        }
    }

    void Update()
    {
        //Timer for selecting shard
        timerText.text = timerTime.ToString("n0");
        // The timer counts down by frame time, and the label rounds it, so 9.6 shows as 10.
        timerTime -= Time.deltaTime;

        //Setting your champion to your "circle photo"
        if (selectedShard != null)
        {
            // Lock-in stays disabled until a shard is chosen. LockInShard depends on this, since
            // it reads selectedShard without checking it.
            allyCircleImage.sprite = selectedShard.minImage;
            allySelectedNameText.text = selectedShard.shardName;
            lockInButton.interactable = true;
        }
        else
        {
            lockInButton.interactable = false;
        }

        //Handling the timer
        if (timerTime <= 0)
        {
            switch (phase)
            {
                case 0:
                    SceneManager.LoadScene("Earn1");
                    break;
                //Transition to the game after waiting
                case 1:
                    StartGame();
                    break;
            }
        }
    }

    public void LockInShard()
    {
        //Transition
        AudioManager.instance.StopAll();
        AudioManager.instance.Play("Lock in");

        // With phase 1, Update calls StartGame once this 10-second countdown ends.
        phase = 1;
        timerTime = 10f;
        objectiveText.text = "Get ready!";

        AssetBundle loadedAssetBundle = AssetBundle.LoadFromFile(Application.streamingAssetsPath + "/champions");
        // The integer Random.Range excludes its maximum, so the enemy is one of "New shard 0" up
        // to numberOfChampions - 1. Unloading with false keeps enemyShard loaded.
        enemyShard = loadedAssetBundle.LoadAsset<Shard>("New shard " + Random.Range(0, PlayerStats.instance.numberOfChampions));
        loadedAssetBundle.Unload(false);

        playerPlayer.gameObject.SetActive(false);
        playerCircleEffect.SetActive(false);
        enemyPlayer.gameObject.SetActive(false);
        enemyCircleEffect.gameObject.SetActive(false);
        // Goes two levels up from each champion image to show its container. Below, it hides the
        // container two levels above the pick list.
        allyChampion.transform.parent.transform.parent.gameObject.SetActive(true);
        enemyChampion.transform.parent.transform.parent.gameObject.SetActive(true);
        enemySelectedNameText.text = enemyShard.shardName;
        panel.transform.parent.transform.parent.gameObject.SetActive(false);

        allyChampion.sprite = selectedShard.minImage;
        enemyChampion.sprite = enemyShard.minImage;
        enemyCircleImage.sprite = enemyShard.minImage;
        afterSelectPanel.SetActive(true);
        afterSelectChampionNameText.text = selectedShard.shardName;
        afterSelectChampionImage.sprite = selectedShard.image;
    }

    public void StartGame()
    {
        gameGO.SetActive(true);
        championSelectPanel.SetActive(false);
    }
}
