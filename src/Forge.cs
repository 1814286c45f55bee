/*
 * Forges keys from key fragments at three fragments per key. Each frame, Update reads the
 * requested amount, shows fragment progress and enables the forge button only when enough
 * fragments are held. ForgeItem takes the fragments and starts the forge animation, and EndForge
 * then grants the queued keys and hides the panel.
 */
using UnityEngine;
using UnityEngine.UI;

public class Forge : MonoBehaviour
{
    public Animator forgeAnim;
    public Animator anim;

    public Text requiredFragments;

    public Button forgeBtn;

    public InputField amountField;
    public Image leftFill;
    public Image rightFill;

    public int amountToForge;
    // The keys paid for and not yet granted.
    private int amountForging;

    private void OnEnable()
    {
        AudioManager.instance.Play("forge build");
    }

    private void Update()
    {
        // Text that is not a number parses to 0, which clears the field below, and the next
        // frame's empty text counts as 1.
        int.TryParse(amountField.text, out amountToForge);

        if(amountField.text == string.Empty)
        {
            amountToForge = 1;
        }

        if (amountToForge <= 0)
        {
            amountField.text = string.Empty;
        }

        // Set before the right fill is updated, so the left fill shows last frame's value.
        leftFill.fillAmount = rightFill.fillAmount;

        if (Currency.keyFragments != 0)
        {
            // Example: 5 fragments toward 2 keys gives 5 / 6, about 0.83; Image clamps fillAmount
            // to 1 when fragments exceed the need.
            rightFill.fillAmount = (float)Currency.keyFragments / (amountToForge * 3);
        }
        else
        {
            rightFill.fillAmount = 0;
        }

        requiredFragments.text = Currency.keyFragments + "/" + (amountToForge * 3);

        // Multiplying by 3L makes the product a long, so a very large typed amount cannot wrap to
        // a small or negative requirement in this check.
        if (Currency.keyFragments >= (amountToForge * 3L))
        {
            forgeBtn.interactable = true;
            anim.SetBool("hasRequiredItems", true);
        }
        else
        {
            forgeBtn.interactable = false;
            anim.SetBool("hasRequiredItems", false);
        }
    }

    public void ForgeItem()
    {
        if (Currency.keyFragments >= (amountToForge * 3L))
        {
            Currency.keyFragments -= (amountToForge * 3);
            // Added rather than assigned, so several forges before EndForge are all paid out
            // together.
            amountForging += amountToForge;
            forgeAnim.SetBool("isForging", true);
        }
    }

    public void EndForge()
    {
        forgeAnim.SetBool("isForging", false);
        // Grants every key queued since the last EndForge, then resets the queue so they are not
        // granted twice.
        Currency.numberOfKeys += amountForging;
        amountForging = 0;
        gameObject.SetActive(false);
    }

}
