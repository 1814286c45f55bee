/*
 * A destructible target in the clash game. Selecting it spends one attack token for the side whose
 * turn it is, then opens the objective panel with this structure and its sprite. Once health
 * reaches zero or less, Update adds to a destroyed counter chosen by isPlayerTurn and removes the
 * object.
 */
using UnityEngine;
using UnityEngine.UI;

public class Structure : MonoBehaviour
{
    public int health;
    // Update is called once per frame
    void Update()
    {
        if(health <= 0)
        {
            if(ClashGameManager.instance.isPlayerTurn)
            {
                ClashGameManager.instance.totalPlayerStructuresDestroyed++;
            }
            else
            {
                ClashGameManager.instance.totalEnemyStructuresDestroyed++;
            }
            Destroy(gameObject);
        }
    }
    public void SelectStructure()
    {
        if(ClashGameManager.instance.isPlayerTurn)
        {
            ClashGameManager.instance.playerAttackTokens--;
        }
        else
        {
            ClashGameManager.instance.enemyAttackTokens--;
        }
        ClashGameManager.instance.selectedStructure = gameObject.GetComponent<Structure>();
        ClashGameManager.instance.objectiveImage.sprite = gameObject.GetComponent<Image>().sprite;
        ClashGameManager.instance.panelGO.SetActive(true);
    }
}
