using UnityEngine;

/// <summary>
/// Enemy unit in the clicker fight; pays the player's gold once when its health drops to zero.
/// </summary>
public class EnemyNPC : MonoBehaviour
{
    public int health;
    public int damage;

    public int goldReward;

    public Animator anim;

    bool isDestroyed;

    void Update()
    {
        if (health <= 0)
        {
            // The enemy champion reaching zero health ends the game as a victory, once.
            if (gameObject.tag == "EnemyChampion" && !isDestroyed)
            {
                EndGame();
            }

            if (anim != null)
            {
                anim.SetBool("isDestroyed", true);
            }

            if (!isDestroyed)
            {
                ClickerGameManager.instance.gold += goldReward;
                ClickerGameManager.instance.totalGold += goldReward;
                ClickerGameManager.instance.minionKills++;

                isDestroyed = true;
            }

            // Without an animator the object is destroyed at once; with one, the animation event
            // DestroyAfterAnimation removes it.
            if (anim == null)
            {
                Destroy(gameObject);
            }
        }
    }

    public void EndGame()
    {
        AudioManager.instance.StopAll();
        AudioManager.instance.Play("Victory music");
        ClickerGameManager.instance.victoryOrDefeatGos[1].SetActive(true);
        ClickerGameManager.instance.isVictory = true;
        Debug.Log("Victory");
    }

    public void DestroyAfterAnimation()
    {
        Destroy(gameObject);
    }
}
