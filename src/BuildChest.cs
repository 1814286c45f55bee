/*
 * Drives a chest-opening video and its open button. Enabling the object sets clips[0], and the
 * button appears once that clip reaches frame 37. OpenChest takes one of two paths. If a capsule
 * is chosen in OpenSceneButtonControl, it opens that capsule and shows the result at once.
 * Otherwise it spends one chest and one key, switches to clips[1] and has OpenSceneButtonControl
 * roll the drop. When clips[1] reaches frame 59, Update shows the drawn champion and hides this
 * object.
 */
using UnityEngine;
using UnityEngine.Video;

public class BuildChest : MonoBehaviour
{
    public VideoPlayer player;
    public GameObject openCaseButton;
    public GameObject displayDrawnChampion;
    public VideoClip[] clips;

    private void OnEnable()
    {
        openCaseButton.SetActive(false);
        player.clip = clips[0];
        AudioManager.instance.Play("buildChest");
        
    }

    private void OnDisable()
    {
        openCaseButton.SetActive(false);
        player.clip = clips[0];
    }

    private void Update()
    {
        // Both frame checks run every frame against whichever clip is current, so clips needs at
        // least two entries.
        if(player.clip == clips[0])
        {
            if(player.frame >= 37)
            {
                openCaseButton.SetActive(true);
            }
            else
            {
                openCaseButton.SetActive(false);
            }
        }
        if(player.clip == clips[1])
        {
            if (player.frame >= 59)
            {
                displayDrawnChampion.SetActive(true);
                gameObject.SetActive(false);
            }
        }
    }

    public void OpenChest()
    {
        // A non-null capsuleToOpen means a capsule was chosen, so the capsule path runs and no
        // chest or key is spent.
        if(OpenSceneButtonControl.instance.capsuleToOpen == null)
        {
            // Nothing happens unless at least one chest and one key are owned.
            if (Currency.numberOfChests > 0)
            {
                if (Currency.numberOfKeys > 0)
                {
                    Currency.numberOfChests -= 1;
                    Currency.numberOfKeys -= 1;
                    openCaseButton.SetActive(false);
                    OpenSceneButtonControl.instance.preventionPanel.SetActive(true);
                    AudioManager.instance.Play("openChest");

                    player.clip = clips[1];
                    player.Play();

                    OpenSceneButtonControl.instance.OpenChest(0f, 100f);
                    OpenSceneButtonControl.instance.BonusShard();
                }
            }
        }
        else
        {
            OpenSceneButtonControl.instance.OpenCapsule();
            OpenSceneButtonControl.instance.capsuleImage.gameObject.SetActive(false);
            openCaseButton.SetActive(false);
            displayDrawnChampion.SetActive(true);
            // Clearing the capsule makes the next press take the chest path again.
            OpenSceneButtonControl.instance.capsuleToOpen = null;
        }
    }

    public void EnableChest()
    {
        gameObject.SetActive(true);
        OpenSceneButtonControl.instance.capsuleImage.gameObject.SetActive(false);
    }
    public void EnableCapsule()
    {
        gameObject.SetActive(false);
        OpenSceneButtonControl.instance.capsuleImage.gameObject.SetActive(true);
        openCaseButton.SetActive(true);
    }
}
