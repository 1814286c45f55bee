/*
 * Switches the material view between three panels, chest, key fragment forge and token, and keeps
 * the three selector buttons in step. ChestOpen, ForgeItem and OpenToken each activate one panel
 * and hide the other two; ChestOpen also shows the open button and sets the animator's selection
 * flag. FixedUpdate then disables the button of the active panel and enables the other two.
 */
using UnityEngine;
using UnityEngine.UI;

public class InventoryMaterialButtonControl : MonoBehaviour
{
    public GameObject chest;
    public GameObject openBtn;
    public GameObject token;

    public Button chestBtn;
    public Button keyBtn;
    public Button tokenBtn;

    public Animator anim;

    public GameObject fragment;

    //Prevention Panel
    public GameObject preventionPanel;

    public GameObject shopPanel;

    public void ChestOpen()
    {
        chest.SetActive(true);
        anim.SetBool("isSelected", true);
        openBtn.SetActive(true);
        fragment.SetActive(false);
        token.SetActive(false);
    }

    public void ForgeItem()
    {
        // Unlike ChestOpen, this leaves the animator's isSelected flag unchanged.
        chest.SetActive(false);
        openBtn.SetActive(false);
        fragment.SetActive(true);
        token.SetActive(false);
    }

    public void OpenToken()
    {
        chest.SetActive(false);
        openBtn.SetActive(false);
        fragment.SetActive(false);
        token.SetActive(true);
    }

    private void FixedUpdate()
    {
        // Checked first, so while the chest view is active, only the chest button is disabled.
        if(chest.activeInHierarchy)
        {
            chestBtn.interactable = false;
            keyBtn.interactable = true;
            tokenBtn.interactable = true;
        }
        else if(fragment.activeInHierarchy)
        {
            chestBtn.interactable = true;
            keyBtn.interactable = false;
            tokenBtn.interactable = true;
        }
        else if (token.activeInHierarchy)
        {
            chestBtn.interactable = true;
            keyBtn.interactable = true;
            tokenBtn.interactable = false;
        }
        else if(!token.activeInHierarchy && !fragment.activeInHierarchy)
        {
            tokenBtn.interactable = false;
            keyBtn.interactable = false;
        }
        else
        {
            chestBtn.interactable = true;
            keyBtn.interactable = true;
            tokenBtn.interactable = true;
        }
    }
}
