/*
 * Allied unit in the clicker fight that shows its health each frame. Once health reaches zero it
 * pays out gold and a minion kill once, ends the game as a defeat if it is the ally champion, and
 * is destroyed either at once or, with an animator, through the DestroyAfterAnimation animation
 * event.
 */
using UnityEngine;
using TMPro;

public class NPC : MonoBehaviour
{
    public int health;
    public int damage;

    public int goldReward;

    public Animator anim;

    public TextMeshProUGUI healthText;

    /// <summary>
    /// Set on the first frame at zero health, so rewards and defeat are not repeated while the
    /// death animation plays.
    /// </summary>
    bool isDestroyed;

    // Update is called once per frame
    void Update()
    {
        healthText.text = health.ToString();
        if (health <= 0)
        {
            // An ally champion reaching zero health ends the game as a defeat, once.
            if (gameObject.tag == "AllyChampion" && !isDestroyed)
            {
               EndGame();
            }
          
            if (anim != null)
            {
                anim.SetBool("isDestroyed", true);
            }

            if (!isDestroyed)
            {
                ClickerGameEnemyManager.instance.gold += goldReward;
                ClickerGameEnemyManager.instance.totalGold += goldReward;
                ClickerGameEnemyManager.instance.minionKills++;

                isDestroyed = true;
            }
                

            if (anim == null)
            {
                Destroy(gameObject);
            }
        }
    }

    void OnCollisionEnter2D(Collision2D collision)
    {
        if (collision.collider.tag == "Enemy" || collision.collider.tag == "EnemyChampion")
        {
            var enemy = collision.collider.GetComponent<EnemyNPC>();
            //deal damage
            int damageToDeal = enemy.health * enemy.damage;
            enemy.health -= health * damage;
            health -= damageToDeal;

            //play animation
            if (enemy.anim != null)
            {
                enemy.anim.SetBool("isHit", true);
            }
            if(anim != null)
            {
                anim.SetBool("isHit", true);
            }
        }
    }

    public void EndGame()
    {
        AudioManager.instance.StopAll();
        AudioManager.instance.Play("Defeat music");
        ClickerGameManager.instance.victoryOrDefeatGos[0].SetActive(true);
        ClickerGameManager.instance.isVictory = false;
        Debug.Log("Defeat");
    }


    //animation stuff
    public void SetBoolAfterAnimation()
    {
        // Clears isHit so a later collision can set it again.
        anim.SetBool("isHit", false);
    }

    public void DestroyAfterAnimation()
    {
        Destroy(gameObject);
    }
}
