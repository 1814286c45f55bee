using System.Collections.Generic;
using UnityEngine;
using UnityEngine.Video;
using UnityEngine.UI;

/// <summary>
/// Plays a chain of clips into a new RenderTexture and turns on objects once given frames are
/// reached.
/// </summary>
public class PrepareVideo : MonoBehaviour
{
    public RenderTexture texture;
    public VideoPlayer player;
    public RawImage image;
    public List<VideoClip> clips;
    public List<clip> gosToActivate; 

    public bool destroyPlayerAfterFinish, destroyGOAfterFinish;

    [System.Serializable]
    public class clip
    {
        public GameObject goToActivate;
        public int frameToActiavteAt;
    }

    void OnEnable()
    {
        if (GameManager.instance != null)
        {
           image.texture = GameManager.instance.transparentTexture.texture; //so if it flashes white it wont be white
        }
        // The RenderTexture is sized from the starting clip; clips queued later are drawn into
        // that same size.
        PrepareTexture(texture, player, image);
    }

    // Update is called once per frame
    void Update()
    {
        if (player != null)
        {
            // The image waits until frame 2 before showing the video texture, which avoids a blank
            // first frame.
            if (player.frame > 1)
            {
                image.texture = player.targetTexture;
            }

            SetObjectsActive();

            // At the last frame (frames count from 0) the next queued clip is swapped in; with none
            // left, the player or its object may be destroyed.
            if (player.frame >= (int)player.clip.frameCount - 1)
            {
                if (clips.Count > 0)
                {
                    player.clip = clips[0];
                    clips.RemoveAt(0);
                }
                else
                {
                    if (destroyPlayerAfterFinish)
                    {
                        Destroy(player);
                    }

                    if(destroyGOAfterFinish)
                    {
                        Destroy(player.gameObject);
                    }
                }
            }

        }
    }

    public void PrepareTexture(RenderTexture _texture, VideoPlayer _player, RawImage _image)
    {
        // The passed texture is replaced by a new one, so the texture field never holds the
        // created texture. The one made on an earlier enable is released first.
        if (_player.targetTexture != null)
        {
            _player.targetTexture.Release();
        }
        _texture = new RenderTexture((int)player.clip.width, (int)player.clip.height, 0);
        _player.targetTexture = _texture;
    }

    public void SetObjectsActive()
    {
        if (gosToActivate.Count > 0)
        {
            for (int index = 0; index < gosToActivate.Count; index++)
            {
                // Objects are activated again on every frame once their frame is reached; none are
                // ever switched off here.
                if (player.frame >= gosToActivate[index].frameToActiavteAt)
                {
                    gosToActivate[index].goToActivate.SetActive(true);
                }
            }
        }
    }
}
