/*
 * Holds an inspector-filled catalogue of champion and skin entries and keeps one OpenChest alive
 * across scene loads.
 */
using UnityEngine;
using UnityEngine.UI;

[System.Serializable]
public class ChapionList
{
    public string name;
    public string belongingChampion;
    public Texture2D image;
    public string rarity;
    public int RPPrice;
    public bool isLegacy;
}

public class OpenChest : MonoBehaviour
{
    public ChapionList[] champList;

    public static OpenChest instance;

    void Start()
    {
        // A later copy destroys itself in Start, so the first instance and its champList stay.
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
}
