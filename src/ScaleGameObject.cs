/*
 * At start, widens the assigned RectTransform to 160 units per child of this object and keeps its
 * height; three children give a width of 480.
 */
using UnityEngine;
using UnityEngine.UI;

public class ScaleGameObject : MonoBehaviour
{
    public RectTransform GORectTransform;
    public LayoutGroup test;

    public void Start()
    {
        Debug.Log("SDANDAISDNSADISA");
        Debug.Log(transform.childCount);
        GORectTransform.sizeDelta = new Vector2(transform.childCount * 160, GORectTransform.sizeDelta.y);
    }
}
