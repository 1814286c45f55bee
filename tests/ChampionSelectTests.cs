/*
 * Runs one champion-select round end to end. An owned shard is put in the inventory and the screen
 * is built with an item prefab. The test clicks the first listed item and locks it in, then checks
 * that an enemy pick is named. The game object must switch on only after 9 to 11 one-second
 * frames.
 */
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class ChampionSelectTests : GameTest
{
    /// <summary>
    /// Gives the part two ancestors, a frame and then a panel, so that it sits two levels deep.
    /// </summary>
    static void Nest(Component part)
    {
        Transform frame = new GameObject("frame").transform;
        frame.SetParent(new GameObject("panel").transform);
        part.transform.SetParent(frame);
    }

    [Fact]
    public void J24_ClickAChampionLockInAnEnemyIsDrawnAndTheGameStartsWhenTheTimerEnds()
    {
        FirstScene();
        Shard mine = Load("champions", "New shard 7");
        mine.shardStat.isOwned = true;
        PlayerInventory.instance.playerInventoryChampions.Add(new Inventory(mine));
        ChampionSelect select = Host.Make<ChampionSelect>(c =>
        {
            c.prefab = Host.Prefab<ChampionSelectItem>(p => p.gameObject.AddComponent<Image>()).gameObject;
            // Starts the game object off so that the later check can see the timer switch it on.
            c.gameGO.SetActive(false);
            foreach (Component part in new Component[] { c.allyChampion, c.enemyChampion, c.panel.transform }) Nest(part);
        });
        Host.Frame();
        ChampionSelectItem item = select.panel.transform.GetChild(0).GetComponent<ChampionSelectItem>();
        Host.Frame();
        Assert.Equal("Champion 7", item.nameText.text);

        item.SetShard();
        Host.Frame();
        Assert.Same(mine, select.selectedShard);
        Assert.True(select.lockInButton.interactable);
        Assert.Equal("Champion 7", select.allySelectedNameText.text);

        select.LockInShard();
        // Lock-in moves the screen from phase 0 to phase 1 and draws the enemy at once, before any
        // frame runs.
        Assert.Equal(1, select.phase);
        Assert.StartsWith("Champion ", select.enemySelectedNameText.text);
        Assert.True(select.afterSelectPanel.activeSelf);
        // After 9 s the game is still off, and by 11 s it is on, so the countdown ends between the
        // two.
        Frames(9, 1f);
        Assert.False(select.gameGO.activeSelf);
        Frames(2, 1f);
        Assert.True(select.gameGO.activeSelf);
        Assert.False(select.championSelectPanel.activeSelf);
    }
}
