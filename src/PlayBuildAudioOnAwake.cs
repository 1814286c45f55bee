/*
 * Public handlers that each play a build sound and show the prevention panel; AfterChestBuild
 * hides the panel again. Only the chest handler names a sound; the fragment and token handlers
 * pass an empty name.
 */
using UnityEngine;

public class PlayBuildAudioOnAwake : MonoBehaviour
{
    public GameObject preventionPanel;

    public void PlayChestBuildAudio()
    {
        Debug.Log("test");
        AudioManager.instance.Play("Build chest");
        preventionPanel.SetActive(true);
    }

    public void AfterChestBuild()
    {
        preventionPanel.SetActive(false);
    }

    public void PlayFragmentBuildAudio()
    {
        AudioManager.instance.Play("");
        preventionPanel.SetActive(true);
    }

    public void PlayTokenBuildAudio()
    {
        AudioManager.instance.Play("");
        preventionPanel.SetActive(true);
    }
}
