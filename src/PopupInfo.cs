/*
 * Serializable popup data: image, title and main text, how long it stays, and an isShown flag that
 * the constructor leaves false.
 */
using UnityEngine;

[System.Serializable]
public class PopupInfo
{
    public Sprite mainImage;
    public string mainString;
    public string titleString;

    public float timeToStay;

    public bool isShown;

    public PopupInfo(float _timeToStay, Sprite _mainImage, string _mainString, string _titleString)
    {
        timeToStay = _timeToStay;
        mainImage = _mainImage;
        mainString = _mainString;
        titleString = _titleString;
    }
}
