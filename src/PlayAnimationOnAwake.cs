/*
 * Clears the chest animator's opening, built and add-to-loot flags each time the object is
 * enabled.
 */
using UnityEngine;

public class PlayAnimationOnAwake : MonoBehaviour
{
    public Animator anim;

    private void OnEnable()
    {
        anim.SetBool("isOpening", false);
        anim.SetBool("chestIsBuilt", false);
        anim.SetBool("itemAddToLoot", false);
    }
}
