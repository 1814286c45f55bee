/*
 * Shows a video on a RawImage. Awake gives the player a render texture the size of its clip, and
 * OnEnable shows a start texture from OpenSceneButtonControl. Update switches to the player's
 * target texture once playback passes frame 1.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.Video;

public class TESTINGVIDEOREMOVE : MonoBehaviour
{
    RenderTexture texture;
    public VideoPlayer player;
    public RawImage image;

    void Awake()
    {
       PrepareTexture(texture, player, image);
    }
    void OnEnable()
    {
        image.texture = OpenSceneButtonControl.instance.playerStartTexture;
    }
    

    // Update is called once per frame
    void Update()
    {

            if (player.frame > 1)
            {
                image.texture = player.targetTexture;
            }
        

    }


public void PrepareTexture(RenderTexture _texture, VideoPlayer _player, RawImage _image)
    {
        // A 1920 by 1080 clip gets a 1920 by 1080 texture. The depth argument 0 means no depth
        // buffer.
        _texture = new RenderTexture((int)player.clip.width, (int)player.clip.height, 0);
        _player.targetTexture = _texture;

    }
}
