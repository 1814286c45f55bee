/*
 * Tests the start sequence against a simulated host: boot timing into the splash screen, the
 * splash screen's display and play button, the first-run gift, saving and restoring progress
 * across a new start, and reloading the save with the L key. Each test begins with FirstScene and
 * changes static currency and singleton state. Restart simulates a fresh launch on the same save
 * folder, so whatever the next run shows must come from the files the previous run wrote.
 */
using System.IO;
using System.Linq;
using UnityEngine;
using Xunit;

public class StartTests : GameTest
{
    /// <summary>A new start of the program with the same save folder.</summary>
    void Restart()
    {
        Host.Reset();
        Host.PersistentDataPath = saveFolder;
        // Currency and the player name are static, so they are set back to start values here; any
        // earlier value seen after Restart then has to come from the save files.
        Currency.blueEssence = 1000f;
        Currency.orangeEssence = Currency.numberOfChests = Currency.numberOfKeys = Currency.gEpic = 0;
        PlayerStats.playerName = string.Empty;
        FirstScene();
    }

    [Fact]
    public void J1_BootLoadsTheSplashScreenAfterOneSecond()
    {
        Start.FirstScene();
        Frames(45);
        // Still no scene after 45 frames but SplashScreen by frame 51, so the switch is bracketed
        // around the one-second delay.
        Assert.Null(Host.LastScene);
        Frames(6);
        Assert.Equal("SplashScreen", Host.LastScene);
    }

    [Fact]
    public void J2_SplashScreenShowsTheSavedNameAndPlayLoadsTheProfile()
    {
        FirstScene();
        PlayerStats.playerName = "Summoner";
        SaveGameLoot.instance.SaveGame();
        // Cleared after saving, so the name shown on the splash screen must be read back from the
        // save rather than from the static field.
        PlayerStats.playerName = string.Empty;
        // The loading effect starts inactive so the later check proves LoadProfile turns it on.
        LoadSceneFromSplashScreen splash = Host.Make<LoadSceneFromSplashScreen>(s => s.loadingEffect.SetActive(false));
        Host.Frame();
        Assert.Equal("Summoner", splash.usernameText.text);
        Assert.Same(PlayerStats.instance.summonerIcon, splash.summoneIconImage.sprite);

        splash.LoadProfile();
        // The button is disabled and the effect shown at once, while the Profile scene only loads
        // on the next frame.
        Assert.False(splash.playButton.interactable);
        Assert.True(splash.loadingEffect.activeSelf);
        Host.Frame();
        Assert.Equal("Profile", Host.LastScene);
    }

    [Fact]
    public void J6_NewPlayerGetsTheGiftOnceAndAReturningPlayersPanelGoes()
    {
        FirstScene();
        WelcomePanel panel = Host.Make<WelcomePanel>();
        Host.Frame();
        // The first-run gift is exactly one owned champion, "New shard 7", one icon, one chest and
        // one key.
        Assert.Equal("New shard 7", PlayerInventory.instance.playerInventoryChampions.Single().shardObject.name);
        Assert.True(PlayerInventory.instance.playerInventoryChampions[0].shardObject.shardStat.isOwned);
        Assert.Equal("New shard 0", PlayerInventory.instance.playerSummonerIcons.Single().shardObject.name);
        Assert.Equal(1, Currency.numberOfChests);
        Assert.Equal(1, Currency.numberOfKeys);
        Assert.True(panel != null);

        Restart();
        panel = Host.Make<WelcomePanel>();
        // On a returning start the panel destroys itself within two frames and the gift is not
        // given again: still one champion and one chest.
        Frames(2);
        Assert.True(panel == null);
        Assert.Single(PlayerInventory.instance.playerInventoryChampions);
        Assert.Equal(1, Currency.numberOfChests);
    }

    [Fact]
    public void J4_SavedProgressIsRestoredByANewStart()
    {
        FirstScene();
        PlayerStats stats = PlayerStats.instance;
        PlayerInventory inventory = PlayerInventory.instance;
        Currency.blueEssence = 1234;
        Currency.orangeEssence = 56;
        Currency.numberOfChests = 3;
        Currency.numberOfKeys = 2;
        Currency.gEpic = 1;
        stats.playerLevel = 4;
        stats.playerXP = 12;
        stats.skillPoints = 2;
        stats.runeStats.moreBELevel = 7;
        PlayerStats.playerName = "Summoner";
        Shard champion = Load("champions", "New shard 5");
        // Stats are changed on the loaded shard so the check shows per-shard values are saved, not
        // only which shards are owned.
        champion.shardStat.masteryLevelXP = 300;
        champion.champStats.health = 640;
        inventory.playerInventoryChampions.Add(new Inventory(champion));
        inventory.playerInventorySkins.Add(new Inventory(Load("epic", "New shard 1")));
        Shard icon = Load("icon", "New shard 3");
        inventory.playerSummonerIcons.Add(new Inventory(icon));
        stats.summonerIcon = icon.image;
        OpenableCapsule capsule = AssetBundle.LoadFromFile(Application.streamingAssetsPath + "/capsule").LoadAsset<OpenableCapsule>("New capsule 0");
        capsule.amountOwned = 2;
        inventory.playerCapsules.Add(capsule);
        SaveGameLoot.instance.SaveGame();
        // One save file per inventory list plus one for player stats, five in all.
        foreach (string file in new[] { "championShards", "skinShards", "iconShards", "capsuleShards", "playerStats" })
            Assert.True(File.Exists(saveFolder + "/" + file + ".sav"), file);

        Restart();
        stats = PlayerStats.instance;
        inventory = PlayerInventory.instance;
        Assert.Equal((1234f, 56f, 3, 2, 1), (Currency.blueEssence, Currency.orangeEssence, Currency.numberOfChests, Currency.numberOfKeys, Currency.gEpic));
        Assert.Equal((4, 12f, 2, 7), (stats.playerLevel, stats.playerXP, stats.skillPoints, stats.runeStats.moreBELevel));
        Assert.Equal("Summoner", PlayerStats.playerName);
        Assert.Equal("3", stats.summonerIcon.name);
        Shard loaded = inventory.playerInventoryChampions.Single().shardObject;
        // The restored shard is matched by its shardName, which differs from the asset name it was
        // loaded under.
        Assert.Equal(("Champion 5", 300f, 640f), (loaded.shardName, loaded.shardStat.masteryLevelXP, loaded.champStats.health));
        Assert.Equal(rarity.Epic, inventory.playerInventorySkins.Single().shardObject.rarity);
        Assert.Equal("Icon 3", inventory.playerSummonerIcons.Single().shardObject.shardName);
        Assert.Equal(("Champion capsule", 2), (inventory.playerCapsules.Single().capsuleName, inventory.playerCapsules[0].amountOwned));
    }

    [Fact]
    public void KeyLLoadsTheSaveAgainInPlaceOfTheInventory()
    {
        FirstScene();
        Host.Make<WelcomePanel>();
        Host.Frame();
        // Nine keys are set but never saved, so after L reloads the save the count drops back to
        // the saved one; Single shows the lists are replaced, not appended to.
        Currency.numberOfKeys = 9;
        Host.Press("l");
        Host.Frame();
        Assert.Equal(1, Currency.numberOfKeys);
        Assert.Single(PlayerInventory.instance.playerInventoryChampions);
        Assert.Single(PlayerInventory.instance.playerSummonerIcons);
    }
}
