/*
 * Plays a named sound on click; on an object with a Toggle, it plays only when the toggle ends up
 * on, so switching off is silent.
 */
using UnityEngine;
using UnityEngine.UI;

public class PlayAudioOnClick : MonoBehaviour
{
    public void PlayOnClick(string audioName)
    {
        Toggle toggle = gameObject.GetComponent<Toggle>();

        if(toggle != null)
        {
            if(toggle.isOn)
            {
                AudioManager.instance.Play(audioName);
            }
        }
        else
        {
            AudioManager.instance.Play(audioName);
        }
    }
}
