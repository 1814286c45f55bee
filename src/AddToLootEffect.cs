using UnityEngine;
using UnityEngine.Video;

/// <summary>
/// Plays a one-off sound, then removes the whole effect once its video passes a set frame.
/// </summary>
public class AddToLootEffect : MonoBehaviour
{
    public VideoPlayer player;

    // Start is called before the first frame update
    void Start()
    {
        AudioManager.instance.Play("finalShard");
    }

    // Update is called once per frame
    void Update()
    {
        // Frames after 31 are never shown, because the object is destroyed as soon as playback
        // reaches that frame.
        if (player.frame >= 31)
        {
            Destroy(gameObject);
        }
    }
}
