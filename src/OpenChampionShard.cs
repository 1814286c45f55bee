/*
 * Runs the champion token opening. Update shows the token count against the one token needed and
 * turns on the item blink while one is held. OpenToken spends a token and loads a random champion
 * shard to reveal. AddToLoot and EndAnimation then move the animator through adding it to loot and
 * closing the panel.
 */
using UnityEngine;
using UnityEngine.UI;
using TMPro;

public class OpenChampionShard : MonoBehaviour
{
    public Animator anim;
    public Animator itemBlinkAnim;

    public Text championName;
    public RawImage championImage;

    public Text rarityText;

    public GameObject toMainMenu_btn;

    public GameObject showDrawnChampion;

    public Image leftFill;
    public Image rightFill;
    public Text currentTokens;

    private Shard drawnChampion;

    private int rnum;

    private void Update()
    {
        currentTokens.text = Currency.numberOfTokens + "/1";

        // Copied before the right fill is updated, so the left fill shows last frame's value.
        leftFill.fillAmount = rightFill.fillAmount;

        if (Currency.numberOfTokens >= 1)
        {
            itemBlinkAnim.SetBool("hasRequiredItems", true);
            rightFill.fillAmount = 1f;
        }
        else
        {
            itemBlinkAnim.SetBool("hasRequiredItems", false);
            rightFill.fillAmount = 0f;
        }
    }

    public void OpenToken()
    {
        if (Currency.numberOfTokens >= 1)
        {
            // The token is spent before the shard is loaded.
            Currency.numberOfTokens--;
            // Integer Random.Range excludes its maximum, so rnum runs from 0 to 135; for example,
            // 42 loads the asset named New shard 42.
            rnum = Random.Range(0, 136);
            // The asset must be a Shard under a Resources folder at that path; if none exists,
            // drawnChampion is null and the lines below throw.
            drawnChampion = (Shard)Resources.Load("Shards/Champions/New shard " + rnum);
            toMainMenu_btn.SetActive(false);
            anim.SetBool("isOpeningToken", true);
            championName.text = drawnChampion.shardName;
            championImage.texture = drawnChampion.image.texture;

            rarityText.text = drawnChampion.rarity.ToString();
        }
    }

    public void AddToLoot()
    {
        anim.SetBool("itemAddToLoot", true);
    }

    public void EndAnimation()
    {
        anim.SetBool("itemAddToLoot", false);
        anim.SetBool("isOpeningToken", false);
        showDrawnChampion.SetActive(false);
        gameObject.SetActive(false);
    }
}
