/*
 * Checks the earning paths against PlayerStats, IdleEarn and Currency. J8 clicks twice: each click
 * pays at the multiplier, adds XP, advances the idle timers and saves. The multiplier then decays
 * back to 1. J9 sets all four idle timers just short of their limits, and one short frame makes
 * each pay and reset; the display then shows the time left and the fill.
 */
using System.IO;
using System.Linq;
using TMPro;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class EarnTests : GameTest
{
    [Fact]
    public void J8_AClickPaysAtTheMultiplierAddsXpFillsIdleTimersAndPopsTheReward()
    {
        FirstScene();
        PlayerStats.instance.runeStats.BEPerClickFillLevel = 5;
        PlayerStats.instance.runeStats.keyPerClickFillLevel = 5;
        var canvas = new GameObject("Canvas");
        EarnCurrency earn = Host.Make<EarnCurrency>(e =>
        {
            e.BEPerClick = 10;
            e.XPPerClick = 3;
            e.maxMultiplier = 2;
            e.multiplierGainPerClick = 0.5f;
            e.rewardPrefab = Host.Prefab<PopupText>().gameObject;
            e.transform.SetParent(canvas.transform);
        });
        Host.Frame();
        // Zeroes the idle timers after the first frame so the next assert measures only what one
        // click adds.
        IdleEarn.instance.BESeconds = IdleEarn.instance.keySeconds = 0;
        // Deleting the save first means the later File.Exists proves that the click itself wrote
        // it.
        File.Delete(saveFolder + "/playerStats.sav");

        earn.EarnBE();
        // 1000 + 10 × 1: the first click pays at the starting multiplier of 1, before its 0.5
        // gain.
        Assert.Equal(1010f, Currency.blueEssence);
        Assert.Equal(3f, PlayerStats.instance.playerXP);
        Assert.Equal((0.1f, 0.5f), (IdleEarn.instance.BESeconds, IdleEarn.instance.keySeconds));
        Assert.Equal(1.5f, earn.multiplier);
        Assert.True(File.Exists(saveFolder + "/playerStats.sav"));
        Host.Frame();
        // Child 0 of the canvas is the earner itself, so the popup spawned by the click is child
        // 1.
        Assert.Equal("<sprite=4> 10", canvas.transform.GetChild(1).GetComponent<PopupText>().rewardNumText.text);
        earn.EarnBE();
        // 1010 + 10 × 1.5 = 1025, paid at the multiplier the first click left; the gain then
        // brings it to the maximum of 2.
        Assert.Equal(1025f, Currency.blueEssence);
        Assert.Equal(2f, earn.multiplier);

        // Two seconds in, the multiplier has started to fall; five seconds in, it is back at 1.
        Frames(40, 0.05f);
        Assert.True(earn.multiplier < 2f);
        Frames(60, 0.05f);
        Assert.Equal(1f, earn.multiplier);
    }

    [Fact]
    public void J9_IdleTimersPayResetAndShowTimeLeftAndTheChestRuneShortensTheChestTimer()
    {
        FirstScene();
        IdleEarnInterface display = Host.Make<IdleEarnInterface>();
        IdleEarn idle = IdleEarn.instance;
        PlayerStats.instance.runeStats.chestPerSecondLevel = 10;
        (idle.BESeconds, idle.OESeconds, idle.keySeconds, idle.chestSeconds) = (59.9f, 119.9f, 299.9f, 559.9f);
        Host.Frame(0.2f);
        Assert.Equal(560f, idle.maxChestSeconds);
        Assert.Equal((1050f, 10f, 1, 1), (Currency.blueEssence, Currency.orangeEssence, Currency.numberOfKeys, Currency.numberOfChests));
        Assert.Equal((0f, 0f, 0f, 0f), (idle.BESeconds, idle.OESeconds, idle.keySeconds, idle.chestSeconds));

        Host.Frame(5.5f);
        // Left times round down: 60 − 5.5 = 54.5 gives 0:54, and 560 − 5.5 = 554.5 gives 9:14.
        Assert.Equal(("0:54", "1:54", "4:54", "9:14"), (display.beTimerLeft.text, display.oeTimerLeft.text, display.keyTimerLeft.text, display.chestTimerLeft.text));
        Assert.Equal(5.5f / 60, display.beFill.fillAmount, 4);
        Assert.Equal("50", display.beRewardText.text);
    }
}
