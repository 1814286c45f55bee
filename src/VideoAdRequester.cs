/*
 * Button hook that forwards a video ad request to BannerAd.instance.
 */
using UnityEngine;
using TMPro;

public class VideoAdRequester : MonoBehaviour
{
    public void ShowVideoAd()
    {
        BannerAd.instance.ShowVideoAD();
    }
}
