/*
 * Copies both essence balances from Currency into their labels every frame, so any change shows on
 * the next frame.
 */
using UnityEngine;
using UnityEngine.UI;

public class EssenceControl : MonoBehaviour
{
    public Text orangeEssence;
    public Text blueEssence;

    void Start()
    {
        
    }

    // Update is called once per frame
    void Update()
    {
        orangeEssence.text = Currency.orangeEssence.ToString();
        blueEssence.text = Currency.blueEssence.ToString();
    }
}
