/*
 * Represents one capsule entry in a list. Update keeps its image and owned count current and
 * destroys the entry once none are owned. SetInfo hands the capsule to OpenSceneButtonControl so
 * the next open uses it. EnableCapsule hides the chest video and shows the capsule image and the
 * open button.
 */
using TMPro;
using UnityEngine;
using UnityEngine.UI;

public class Capsule : MonoBehaviour
{
    public OpenableCapsule capsuleToOpen;
    public Image capsuleImage;
    public TextMeshProUGUI ownedCapsuleText;

    public void SetInfo()
    {
        OpenSceneButtonControl.instance.capsuleToOpen = capsuleToOpen;
        OpenSceneButtonControl.instance.capsuleImage.sprite = capsuleToOpen.image;
        OpenSceneButtonControl.instance.capsuleImage.gameObject.SetActive(true);
    }

    public void EnableCapsule()
    {
        OpenSceneButtonControl.instance.chestBulderVideoGO.SetActive(false);
        OpenSceneButtonControl.instance.capsuleImage.gameObject.SetActive(true);
        OpenSceneButtonControl.instance.openCaseBtn.SetActive(true);
    }

    private void Update()
    {
        if(capsuleToOpen.amountOwned <= 0)
        {
            Destroy(gameObject);
        }
        capsuleImage.sprite = capsuleToOpen.image;
        ownedCapsuleText.text = capsuleToOpen.amountOwned.ToString();
    }
}
