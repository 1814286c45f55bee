/*
 * Filters the direct children of a given object by name, ignoring case. A child stays active only
 * if its name contains the search text. An empty search field shows every child, and a null object
 * is ignored.
 */
using TMPro;
using UnityEngine;
using UnityEngine.UI;

public class ChampionSearch : MonoBehaviour
{
    public TMP_InputField searchField;


    public void Search(GameObject _GO)
    {
        if (_GO != null)
        {
            for (int i = 0; i < _GO.transform.childCount; i++)
            {
                GameObject tempGO = _GO.transform.GetChild(i).gameObject;
                if (!string.IsNullOrEmpty(searchField.text))
                {

                    if (tempGO.name.ToLower().Contains(searchField.text.ToLower()))
                    {
                        tempGO.SetActive(true);
                    }
                    else
                    {
                        tempGO.SetActive(false);
                    }
                }
                else
                {
                    tempGO.SetActive(true);
                }

            }
        }
    }
}
