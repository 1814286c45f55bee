/*
 * Shows the text that matches the toggle that is on and slides modeSelectToggles sideways, keeping
 * its y. Update checks the four toggles in order every frame. If more than one is on, the later
 * toggle's text and position win for that frame. Both toggles and texts need at least four
 * entries.
 */
using UnityEngine;
using UnityEngine.UI;

public class ButtonPositioning : MonoBehaviour
{
    public Toggle[] toggles;
    public GameObject[] texts;
    public GameObject modeSelectToggles;


    private void Start()
    {
        
    }

    // Update is called once per frame
    void Update()
    {
        if (toggles[0].isOn)
        {
            texts[0].SetActive(true);
            texts[1].SetActive(false);
            texts[2].SetActive(false);
            texts[3].SetActive(false);
            // The local x targets are -50, 140, 370 and 570 for toggles 0 to 3.
            modeSelectToggles.transform.localPosition = new Vector3(-50f, modeSelectToggles.transform.localPosition.y, 0);
        }

        if (toggles[1].isOn)
        {
            texts[0].SetActive(false);
            texts[1].SetActive(true);
            texts[2].SetActive(false);
            texts[3].SetActive(false);
            modeSelectToggles.transform.localPosition = new Vector3(140f, modeSelectToggles.transform.localPosition.y, 0);
        }

        if (toggles[2].isOn)
        {
            texts[0].SetActive(false);
            texts[1].SetActive(false);
            texts[2].SetActive(true);
            texts[3].SetActive(false);
            modeSelectToggles.transform.localPosition = new Vector3(370f, modeSelectToggles.transform.localPosition.y, 0);
        }

        if (toggles[3].isOn)
        {
            texts[0].SetActive(false);
            texts[1].SetActive(false);
            texts[2].SetActive(false);
            texts[3].SetActive(true);
            modeSelectToggles.transform.localPosition = new Vector3(570f, modeSelectToggles.transform.localPosition.y, 0);
        }

    }
}
