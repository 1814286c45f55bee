/*
 * Mirrors each champion's index, mastery level and ownership from the AllChampions list into a
 * JSON file in persistent storage. Awake finds the AllChampions component. Start then writes a new
 * file when none exists, or otherwise copies the saved values back onto the list by position.
 * Pausing or resuming the application writes the file again. The static instance keeps the first
 * copy alive across scene loads.
 */
using UnityEngine;
using System.IO;

public class SaveGame : MonoBehaviour
{
    public AllChampions allChampionsScript;
    public ChampionData[] champData;
    public static SaveGame instance;

    public string ownedChampionsJson;
    public string loadOwnedChampionsJson;

    // Can be used later for other saves
    [System.Serializable]
    public class ChampionData
    {
        public int arrayIndex;
        public int masteryLevel;
        public bool isOwned;
        
        public ChampionData(int _arrayIndex, int _masteryLevel, bool _isOwned)
        {
            arrayIndex = _arrayIndex;
            masteryLevel = _masteryLevel;
            isOwned = _isOwned;

        }
    }

    private void Awake()
    {
        allChampionsScript = FindObjectOfType<AllChampions>();
    }

    // Start is called before the first frame update
    void Start()
    {
        // The save or load runs before the duplicate check, so any copy of this component reads or
        // writes the file in Start, even one that is destroyed right after.
        if(!File.Exists(Application.persistentDataPath + "/Save01.json"))
        {
            SaveGameFunction();
        }
        else
        {
            LoadGameFunction();
        }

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

    void SaveGameFunction()
    {
        for(int i=0;i<allChampionsScript.allChampionsList.Count; i++)
        {
            // champData must already have at least as many slots as the champion list, because
            // entry i is filled from champion i.
            champData[i] = new ChampionData(allChampionsScript.allChampionsList[i].arrayIndex,
                                            allChampionsScript.allChampionsList[i].masteryLevel,
                                            allChampionsScript.allChampionsList[i].isOwned);

            // The whole array is serialized and written on every pass of the loop, so the file
            // left after the last pass holds every entry.
            ownedChampionsJson = JsonHelper.ToJson<ChampionData>(champData);

            File.WriteAllText(Application.persistentDataPath + "/Save01.json", ownedChampionsJson);
        }          
    }

    void LoadGameFunction()
    {
        loadOwnedChampionsJson = File.ReadAllText(Application.persistentDataPath + "/Save01.json");
        // Entries are matched to champions by position, so the saved array must be at least as
        // long as the current champion list.
        ChampionData[] tempChampData = JsonHelper.FromJson<ChampionData>(loadOwnedChampionsJson);
        for (int i = 0; i < allChampionsScript.allChampionsList.Count; i++)
        {
            allChampionsScript.allChampionsList[i].arrayIndex = tempChampData[i].arrayIndex;
            allChampionsScript.allChampionsList[i].masteryLevel = tempChampData[i].masteryLevel;
            allChampionsScript.allChampionsList[i].isOwned = tempChampData[i].isOwned;
        }
    }

    /// <summary>
    /// Unity calls this both when the application pauses and when it resumes, and the flag is not
    /// checked, so the file is rewritten in both cases.
    /// </summary>
    private void OnApplicationPause(bool pause)
    {
        SaveGameFunction();
    }
}
