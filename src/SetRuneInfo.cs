/*
 * Copies the name, description and image of the assigned rune into its UI every frame. While
 * runeObject is null, the last shown values stay.
 */
using TMPro;
using UnityEngine;
using UnityEngine.UI;

public class SetRuneInfo : MonoBehaviour
{
    public Rune runeObject;
    public TextMeshProUGUI runeName;
    public TextMeshProUGUI runeDescription;
    public Image runeImage;

    void Update()
    {
        if(runeObject != null)
        {
            runeName.text = runeObject.runeName;
            runeDescription.text = runeObject.description;
            runeImage.sprite = runeObject.image;
        }
    }
}
