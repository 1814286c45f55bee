/*
 * Drives the main-menu, shop, loot, chest, forge and token features through the test host. It
 * checks currencies, inventory lists, UI text and the save files these features write. Helpers
 * build the chest-opening scene and the reveal screen, and each test moves time with explicit
 * frames, so video lengths decide when buttons and panels appear. Chest tests fill
 * OpenSceneButtonControl.shardsToAdd and hand it to the openchestTest reveal, which adds each
 * shard to the PlayerInventory list for its rarity and to a tile under the matching panel. Save
 * checks read JSON text straight from the per-test save folder.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using TMPro;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.Video;
using Xunit;
using ChampionData = SaveGame.ChampionData;
using Random = UnityEngine.Random;

public class LootTests : GameTest
{
    /// <summary>
    /// Sixty frames at 30 fps make a two-second clip, which sets the frame counts waited for in the
    /// chest-video test.
    /// </summary>
    static VideoClip Clip() => new VideoClip { frameCount = 60, frameRate = 30, width = 64, height = 64 };
    /// <summary>
    /// Builds count separate components of type T, such as the four rune-level texts that each rune
    /// panel writes into.
    /// </summary>
    static T[] Parts<T>(int count) where T : Component => Enumerable.Range(0, count).Select(_ => Host.Part<T>()).ToArray();
    /// <summary>
    /// One frame runs between the press and the read of Host.LastScene, so a load that takes effect
    /// on the next frame is still reported.
    /// </summary>
    static string Loads(Action press) { press(); Host.Frame(); return Host.LastScene; }
    string Saved(string file) => File.ReadAllText(saveFolder + "/" + file);

    static OpenSceneButtonControl OpenScene() => Host.Make<OpenSceneButtonControl>(o =>
    {
        // Tiles are RawImages carrying an ItemInfo, the shape the loot checks read back. The
        // prevention panel starts hidden so that its later activation can be asserted.
        o.imagePrefab = Host.Prefab<RawImage>(p => p.gameObject.AddComponent<ItemInfo>());
        o.preventionPanel.SetActive(false);
    });

    static openchestTest Reveal() => Host.Make<openchestTest>(r =>
    {
        // Two border clips and four rarity clips, each two seconds long. The rarity video object
        // gets a RawImage to draw into.
        r.borderVideos = new[] { Clip(), Clip() };
        r.rarityVideos = new[] { Clip(), Clip(), Clip(), Clip() };
        r.rarityVideo.gameObject.AddComponent<RawImage>();
    });

    /// <summary>Plays the reveal of each shard left to add and presses its add-to-loot button.</summary>
    static void RevealAll(openchestTest reveal)
    {
        while (reveal.gameObject.activeSelf)
        {
            // Waits up to 40 frames of 0.1 s, four seconds in all, for the add-to-loot button. The
            // assert then fails instead of the loop spinning forever.
            for (int i = 0; i < 40 && !reveal.addToLootButton.activeSelf; i++) Host.Frame(0.1f);
            Assert.True(reveal.addToLootButton.activeSelf);
            // The loop ends once the reveal deactivates itself after the last shard.
            reveal.AddToLoot();
        }
    }

    /// <summary>
    /// Champion shards map to the champions list, Icon shards to the summoner icons, and every
    /// other rarity to the skins list.
    /// </summary>
    static List<Inventory> ListFor(Shard shard) => shard.rarity == rarity.Champion ? PlayerInventory.instance.playerInventoryChampions
        : shard.rarity == rarity.Icon ? PlayerInventory.instance.playerSummonerIcons : PlayerInventory.instance.playerInventorySkins;

    [Fact]
    public void J3_SceneButtonsLoadTheirScenesAndPanelButtonsShowAndHide()
    {
        // Each Loads call presses one button and returns the scene that the press loaded.
        Assert.Equal("Shop", Loads(() => Host.Make<GoToScene>().SwitchToScene("Shop")));
        Assert.Equal("TF Minigame", Loads(() => Host.Make<ClickSceneButtonControl>().ToTFMinigame()));
        Assert.Equal("Main", Loads(() => Host.Make<ClickSceneButtonControl>().ToMainMenu()));
        Assert.Equal("Main", Loads(() => Host.Make<ShopSceneButtonControl>().ToMainMenuScene()));
        Assert.Equal("Main", Loads(() => Host.Make<OpenSceneButtonControl>().ToMainMenu()));
        Assert.Equal("Main", Loads(() => Host.Make<TFMinigame>().ToMainMenu()));
        var loading = Host.Make<LoadingScreen>(l => l.loadPanel.SetActive(false));
        // The load panel is shown at once, inside the press, and the Collection scene loads after
        // the frame.
        Assert.Equal("Collection", Loads(() => { LoadingScreen.instance.LoadScene("Collection"); Assert.True(loading.loadPanel.activeSelf); }));
        var switcher = Host.Make<SwitchScene>();
        // SwitchScene loads Collection on its first frame, and hiding its panel loads Open.
        Host.Frame();
        Assert.Equal("Collection", Host.LastScene);
        Assert.Equal("Open", Loads(() => switcher.panelGO.SetActive(false)));

        var profile = Host.Make<ProfileSceneButtonControl>();
        profile.InventoryButton();
        // The three profile panels are exclusive: each button shows its own panel and hides the
        // other two.
        Assert.Equal(new[] { false, true, false }, new[] { profile.statsPanel, profile.inventoryPanel, profile.collectionPanel }.Select(p => p.activeSelf));
        profile.CollectionButton();
        Assert.Equal(new[] { false, false, true }, new[] { profile.statsPanel, profile.inventoryPanel, profile.collectionPanel }.Select(p => p.activeSelf));
        profile.StatsButton();
        Assert.Equal(new[] { true, false, false }, new[] { profile.statsPanel, profile.inventoryPanel, profile.collectionPanel }.Select(p => p.activeSelf));
        Assert.Equal("Main", Loads(profile.ToMainMenuScene));

        var show = Host.Make<ShowPanel>(s => s.panel.SetActive(false));
        show.ShowPanelButton();
        Assert.True(show.panel.activeSelf);
        // Showing the panel leaves the chest, fragment forge and champion shard objects hidden.
        Assert.False(show.chestGO.activeSelf || show.fragmentForgeGO.activeSelf || show.championShardGO.activeSelf);
        show.ClosePanel();
        show.CloseBuyPanel();
        Assert.False(show.panel.activeSelf || show.buyPanel.activeSelf);
        var prevention = Host.Make<PreventionPanelActivator>();
        prevention.DisablePreventionPanel();
        Assert.False(prevention.preventionPanel.activeSelf);
        prevention.EnablePreventionPanel();
        Assert.True(prevention.preventionPanel.activeSelf);

        var material = Host.Make<InventoryMaterialButtonControl>();
        // Interactable flags of the chest, key and token tabs. The checks below expect the open
        // tab's button to be the disabled one.
        Func<bool[]> tabs = () => new[] { material.chestBtn.interactable, material.keyBtn.interactable, material.tokenBtn.interactable };
        material.ChestOpen();
        Host.Frame();
        // Opening the chest tab shows the chest and its open button and sets the isSelected
        // animator flag.
        Assert.True(material.chest.activeSelf && material.openBtn.activeSelf && material.anim.GetBool("isSelected"));
        Assert.Equal(new[] { false, true, true }, tabs());
        material.ForgeItem();
        Host.Frame();
        Assert.True(material.fragment.activeSelf && !material.chest.activeSelf && !material.openBtn.activeSelf);
        Assert.Equal(new[] { true, false, true }, tabs());
        material.OpenToken();
        Host.Frame();
        Assert.True(material.token.activeSelf && !material.fragment.activeSelf);
        Assert.Equal(new[] { true, true, false }, tabs());

        var runes = Host.Make<RunePanelControl>(r => r.mainRunePanel.SetActive(false));
        var close = Host.Make<ClosePanel>();
        var subPanel = new GameObject("Blue rune panel");
        close.transform.SetParent(subPanel.transform);
        // The close button sits inside the rune sub-panel: pressing it hides that parent and shows
        // the main rune panel.
        close.SetPanelActive();
        Assert.False(subPanel.activeSelf);
        Assert.True(runes.mainRunePanel.activeSelf);
        var skinInfo = Host.Make<SkinInfoPanelControl>();
        skinInfo.ClosePanel();
        Assert.False(skinInfo.skinInfoPanel.activeSelf);
    }

    [Fact]
    public void J5_ChampionOwnershipIsWrittenOnAFirstStartReadBackLaterAndSavedOnPause()
    {
        Host.Make<AllChampions>(a => a.allChampionsList = new List<ChampionData> { new ChampionData(0, 3, true), new ChampionData(1, 0, false) });
        Host.Make<SaveGame>(s => s.champData = new ChampionData[2]);
        Host.Frame();
        // On a first start with no save file, the list is written out, including mastery 3 and
        // ownership of champion 0.
        Assert.Contains("\"masteryLevel\":3,\"isOwned\":true", Saved("Save01.json"));

        Host.Reset();
        // The reset keeps the save folder. This start begins from an all-unowned list, and the
        // saved ownership and mastery are read back over it, while champion 1 stays unowned.
        var all = Host.Make<AllChampions>(a => a.allChampionsList = new List<ChampionData> { new ChampionData(0, 0, false), new ChampionData(1, 0, false) });
        Host.Make<SaveGame>(s => s.champData = new ChampionData[2]);
        Host.Frame();
        Assert.True(all.allChampionsList[0].isOwned);
        Assert.Equal(3, all.allChampionsList[0].masteryLevel);
        Assert.False(all.allChampionsList[1].isOwned);

        all.allChampionsList[1].isOwned = true;
        // Pausing writes the current list, so the newly owned champion 1 makes two owned entries
        // in the file.
        Host.Pause(true);
        Assert.Equal(2, JsonHelper.FromJson<ChampionData>(Saved("Save01.json")).Count(c => c.isOwned));
    }

    [Fact]
    public void J7_HeaderShowsNameIconLevelTierXpAndCurrencies()
    {
        FirstScene();
        PlayerStats.playerName = "Summoner";
        PlayerStats.instance.playerLevel = 31;
        PlayerStats.instance.playerXP = 1162.5f;
        Currency.orangeEssence = 25;
        Currency.gLegendary = 1200;
        var menu = Host.Make<MainMenuUI>();
        var level = Host.Make<LevelGraphic>(l =>
        {
            l.sprites = Enumerable.Range(0, 8).Select(i => new Sprite { name = "tier " + i }).ToArray();
            l.colors = Enumerable.Range(0, 8).Select(i => new Color(i / 8f, 0, 0, 1)).ToArray();
        });
        var essence = Host.Make<EssenceControl>();
        var bonus = Host.Make<BonusShardsPanel>();
        Host.Frame();

        Assert.Equal("Summoner", menu.usernameText.text);
        Assert.Equal("unknown champion image", menu.summonerIconImage.sprite.name);
        Assert.True(AudioManager.instance.sounds.First(s => s.name == "Background music").source.isPlaying);
        Assert.Equal("31", level.levelText.text);
        // At level 31 the requirement is 2,325 XP, and 1,162.5 is shown as 1,162. The fill divides
        // by the requirement times 1.05: 1162.5 / 2441.25 ≈ 0.476.
        Assert.Equal("1,162 / 2,325 XP", level.xpText.text);
        Assert.Equal(1162.5f / (2325 * 1.05f), level.fillImage.fillAmount, 4);
        Assert.Equal("tier 1", level.levelImage.sprite.name);
        Assert.Equal(level.colors[1], level.fillImage.color);
        // Level-to-tier samples: 29 → 0, 31 → 1, 50 → 2, 99 → 3, 174 → 6, 175 → 7. Each new level
        // shows after a frame.
        foreach (var (lvl, tier) in new[] { (29, 0), (50, 2), (99, 3), (174, 6), (175, 7) })
        {
            PlayerStats.instance.playerLevel = lvl;
            Host.Frame();
            Assert.Equal("tier " + tier, level.levelImage.sprite.name);
        }
        // Blue essence of 1000 is shown without a separator, while the legendary count of 1200 is
        // shown as 1,200.
        Assert.Equal(("25", "1000"), (essence.orangeEssence.text, essence.blueEssence.text));
        Assert.Equal(("0", "1,200", "0"), (bonus.epicText.text, bonus.legendaryText.text, bonus.ultimateText.text));
    }

    [Fact]
    public void J11_ASkillPointRaisesEachRuneUpToFiftyAndSaves()
    {
        FirstScene();
        RuneStats runes = PlayerStats.instance.runeStats;
        PlayerStats.instance.skillPoints = 3;
        var blue = Host.Make<BluePanelIncrease>(p => p.runeLevelTexts = Parts<TextMeshProUGUI>(4));
        var orange = Host.Make<OrangePanelIncrease>(p => p.runeLevelTexts = Parts<TextMeshProUGUI>(4));
        var green = Host.Make<GreenPanelIncrease>(p => p.runeLevelTexts = Parts<TextMeshProUGUI>(4));
        // Three raises across three panels use all three skill points. Each rune shows 1/50 in its
        // own text slot, and the new levels and point count are saved to playerStats.sav.
        blue.IncreaseChestPerSecondLevel();
        orange.IncreaseMoreXP();
        green.IncreaseOEPerClickFillLevel();
        Host.Frame();
        Assert.Equal((1, 1, 1, 0), (runes.chestPerSecondLevel, runes.moreXPLevel, runes.OEPerClickFillLevel, PlayerStats.instance.skillPoints));
        Assert.Equal(("1/50", "1/50", "1/50"), (blue.runeLevelTexts[3].text, orange.runeLevelTexts[2].text, green.runeLevelTexts[0].text));
        Assert.Contains("\"OEPerClickFillLevel\":1", Saved("playerStats.sav"));
        Assert.Contains("\"skillPoints\":0", Saved("playerStats.sav"));

        blue.IncreaseBEPerSecond();
        orange.IncreaseMoreOE();
        green.IncreaseKeyPerClickFillLevel();
        // With no points left, these raises change nothing.
        Assert.Equal((0, 0, 0), (runes.BEPerSecondLevel, runes.moreOELevel, runes.keyPerClickFillLevel));
        PlayerStats.instance.skillPoints = 5;
        // At the cap of 50, a raise changes neither the level nor the five skill points.
        runes.keyPerSecondLevel = runes.moreMasteryLevel = runes.chestPerClickFillLevel = 50;
        blue.IncreaseKeyPerSecondLevel();
        orange.IncreaseMoreMastery();
        green.IncreaseChestPerClickFillLevel();
        Assert.Equal((50, 50, 50, 5), (runes.keyPerSecondLevel, runes.moreMasteryLevel, runes.chestPerClickFillLevel, PlayerStats.instance.skillPoints));

        var rune = ScriptableObject.CreateInstance<Rune>();
        rune.runeName = "Chest hunter";
        rune.description = "Chests come sooner";
        rune.image = new Sprite { name = "chest rune" };
        var info = Host.Make<SetRuneInfo>(s => s.runeObject = rune);
        Host.Frame();
        // After a frame, SetRuneInfo shows the rune's name, description and sprite.
        Assert.Equal(("Chest hunter", "Chests come sooner", rune.image), (info.runeName.text, info.runeDescription.text, info.runeImage.sprite));
    }

    [Fact]
    public void J12_ShopBuysAndConvertsWhenAffordableAndACapsuleJoinsTheInventory()
    {
        FirstScene();
        Currency.blueEssence = 10000;
        var shop = Host.Make<ShopSceneButtonControl>(s => { s.chestCost = 600; s.gUltimateCost = 900; s.convertToOrangeCost = 10; });
        shop.BuyChest();
        shop.BuyGUltimate();
        shop.ConvertToOrange();
        // Trace: 10000 − 600 chest − 900 ultimate token − 10 conversion = 8490 blue, and the
        // conversion yields 1 orange essence.
        Assert.Equal((8490f, 1, 1, 1f), (Currency.blueEssence, Currency.numberOfChests, Currency.gUltimate, Currency.orangeEssence));
        // The purchase writes the chest count straight into playerStats.sav.
        Assert.Contains("\"chests\":1", Saved("playerStats.sav"));

        var capsules = AssetBundle.LoadFromFile(Application.streamingAssetsPath + "/capsule");
        var item = Host.Make<StoreItem>(s => s.capsuleToBuy = capsules.LoadAsset<OpenableCapsule>("New capsule 0"));
        Host.Frame();
        // Capsule 0 costs 3 000 blue essence, written with a space as the thousands separator.
        Assert.Equal(("Champion capsule", "<sprite=4> 3 000"), (item.itemText.text, item.itemPrice.text));
        item.BuyCapsule();
        item.BuyCapsule();
        // Two purchases cost 6000 (8490 → 2490) and stack into a single inventory entry that owns
        // 2.
        Assert.Equal(2490f, Currency.blueEssence);
        Assert.Equal("New capsule 0", PlayerInventory.instance.playerCapsules.Single().name);
        Assert.Equal(2, PlayerInventory.instance.playerCapsules[0].amountOwned);

        // With moreOELevel at 3, a 100-blue slider shows −100 and +60 orange, and a 1-orange
        // slider shows +1 blue.
        PlayerStats.instance.runeStats.moreOELevel = 3;
        var convert = Host.Make<ConvertPanel>(c => { c.beTexts = Parts<TextMeshProUGUI>(2); c.oeTexts = Parts<TextMeshProUGUI>(2); });
        Host.Frame();
        convert.oeSlider.value = 100;
        convert.beSlider.value = 1;
        Host.Frame();
        Assert.Equal(("-100", "+60", "+1"), (convert.oeTexts[0].text, convert.oeTexts[1].text, convert.beTexts[1].text));
        convert.BEToOE();
        // BEToOE moves 100 blue into 60 orange (2490 → 2390, 1 → 61). OEToBE then moves 1 orange
        // back into 1 blue.
        Assert.Equal((2390f, 61f), (Currency.blueEssence, Currency.orangeEssence));
        convert.OEToBE();
        Assert.Equal((2391f, 60f), (Currency.blueEssence, Currency.orangeEssence));
        // Capsule 1 is priced in orange essence: 60 − 50 leaves 10, and the capsule becomes a
        // second inventory entry.
        Host.Make<StoreItem>(s => s.capsuleToBuy = capsules.LoadAsset<OpenableCapsule>("New capsule 1")).BuyCapsule();
        Assert.Equal((10f, "New capsule 1"), (Currency.orangeEssence, PlayerInventory.instance.playerCapsules[1].name));
    }

    [Fact]
    public void ShopSpendsOnlyWhatIsThereDownToTheLastEssence()
    {
        FirstScene();
        Currency.blueEssence = 500;
        Currency.orangeEssence = 49;
        // Each failing price is one above the amount held: 501 against 500 blue, and 50 against 49
        // orange. None of these buys or converts.
        var shop = Host.Make<ShopSceneButtonControl>(s => { s.keyCost = 500; s.bundleCost = s.gEpicCost = s.gLegendaryCost = 501; s.convertToBlueCost = 50; });
        shop.BuyHextechBundle();
        shop.BuyGEpic();
        shop.BuyGLegendary();
        shop.ConvertToBlue();
        Assert.Equal((500f, 49f, 0, 0, 0, 0), (Currency.blueEssence, Currency.orangeEssence, Currency.numberOfChests, Currency.numberOfKeys, Currency.gEpic, Currency.gLegendary));
        // A price equal to the balance succeeds and leaves exactly zero.
        shop.BuyKey();
        Assert.Equal((0f, 1), (Currency.blueEssence, Currency.numberOfKeys));

        var bundle = AssetBundle.LoadFromFile(Application.streamingAssetsPath + "/capsule");
        var champion = Host.Make<StoreItem>(s => s.capsuleToBuy = bundle.LoadAsset<OpenableCapsule>("New capsule 0"));
        var skin = Host.Make<StoreItem>(s => s.capsuleToBuy = bundle.LoadAsset<OpenableCapsule>("New capsule 1"));
        Host.Frame();
        // With 0 blue and 49 orange, neither the 3 000-blue champion capsule nor the 50-orange
        // skin capsule can be bought.
        Assert.Equal("<sprite=3> 50", skin.itemPrice.text);
        champion.BuyCapsule();
        skin.BuyCapsule();
        Assert.Empty(PlayerInventory.instance.playerCapsules);
        Assert.Equal(49f, Currency.orangeEssence);

        Currency.blueEssence = 100;
        var convert = Host.Make<ConvertPanel>(c => { c.beTexts = Parts<TextMeshProUGUI>(2); c.oeTexts = Parts<TextMeshProUGUI>(2); });
        Host.Frame();
        // The slider is set while 100 blue is held, then the balance drops to 99, so BEToOE
        // refuses. The reverse conversion also leaves both balances unchanged.
        convert.oeSlider.value = 100;
        Currency.blueEssence = 99;
        convert.BEToOE();
        convert.OEToBE();
        Assert.Equal((99f, 49f), (Currency.blueEssence, Currency.orangeEssence));
    }

    [Fact]
    public void J13_AChestAndAKeyBuyADrawAndTokenDrawsThatTheRevealAddsToTheInventory()
    {
        FirstScene();
        // A fixed seed makes the drawn shards repeatable.
        Random.InitState(3);
        Currency.numberOfChests = Currency.numberOfKeys = Currency.gEpic = Currency.gUltimate = 1;
        var open = OpenScene();
        open.OpenChest();
        // One chest and one key are spent and the opened count rises. chestsLeft drops from 5 to
        // 4, and the epic and ultimate tokens are spent too.
        Assert.Equal((0, 0, 1, 4, 0, 0), (Currency.numberOfChests, Currency.numberOfKeys, Currency.chestsOpened, ADManager.instance.chestsLeft, Currency.gEpic, Currency.gUltimate));
        Assert.True(open.anim.GetBool("isOpening"));
        // The first shard comes from the chest's roll, and the tokens add an Epic and then an
        // Ultimate after it.
        Assert.Equal(new[] { rarity.Epic, rarity.Ultimate }, open.shardsToAdd.Skip(1).Select(s => s.rarity));
        Host.Frame();
        Assert.Equal(open.shardsToAdd[0].shardName, open.championName.text);

        var drawn = open.shardsToAdd.ToList();
        // The three drawn shards have distinct names, so each one must become its own inventory
        // entry and tile.
        Assert.Equal(3, drawn.Select(s => s.shardName).Distinct().Count());
        var reveal = Reveal();
        RevealAll(reveal);
        Assert.True(AudioManager.instance.sounds.First(s => s.name == "ultimate").source.isPlaying);
        Assert.Empty(open.shardsToAdd);
        Assert.False(open.preventionPanel.activeSelf);
        foreach (Shard shard in drawn)
        {
            // Each shard ends up owned once in the list for its rarity, and its asset name appears
            // in that list's save file.
            Assert.Equal(1, ListFor(shard).Single(i => i.shardObject.shardName == shard.shardName).shardObject.shardStat.shardsOwned);
            Assert.Contains("\"" + shard.name + "\"", Saved(shard.rarity == rarity.Champion ? "championShards.sav" : shard.rarity == rarity.Icon ? "iconShards.sav" : "skinShards.sav"));
        }
        // Tiles across the three panels match the drawn names one for one, and the last skin tile
        // holds two child objects.
        var tiles = new[] { open.championShardsGO, open.iconShardsGO, open.skinShardsGO }.SelectMany(g => g.transform.Cast<Transform>()).ToList();
        Assert.Equal(drawn.Select(s => s.shardName).OrderBy(n => n), tiles.Select(t => t.GetComponent<ItemInfo>().shardObject.shardName).OrderBy(n => n));
        Assert.Equal(2, open.skinShardsGO.transform.GetChild(open.skinShardsGO.transform.childCount - 1).childCount);
    }

    [Fact]
    public void J13_TheChestVideoShowsItsOpenButtonThenOpensAndHandsOnToTheReveal()
    {
        FirstScene();
        Currency.numberOfChests = Currency.numberOfKeys = 1;
        Currency.gLegendary = 1;
        var open = OpenScene();
        var build = Host.Make<BuildChest>(b => { b.clips = new[] { Clip(), Clip() }; b.displayDrawnChampion.SetActive(false); });
        // The chest clip lasts two seconds. The open button is still hidden after 1.3 s and shows
        // at 1.4 s.
        Frames(13, 0.1f);
        Assert.False(build.openCaseButton.activeSelf);
        Frames(1, 0.1f);
        Assert.True(build.openCaseButton.activeSelf);

        // Opening spends the chest, the key and the legendary token. It draws a Legendary second
        // shard, raises the prevention panel and hides the open button.
        build.OpenChest();
        Assert.Equal((0, 0, 0), (Currency.numberOfChests, Currency.numberOfKeys, Currency.gLegendary));
        Assert.Equal(rarity.Legendary, open.shardsToAdd[1].rarity);
        Assert.True(open.preventionPanel.activeSelf);
        Assert.False(build.openCaseButton.activeSelf);
        // Two seconds after opening the chest is still up. One more frame shows the drawn-champion
        // display, hides the chest and puts the first clip back on the player.
        Frames(20, 0.1f);
        Assert.True(build.gameObject.activeSelf);
        Frames(1, 0.1f);
        Assert.True(build.displayDrawnChampion.activeSelf);
        Assert.False(build.gameObject.activeSelf);
        Assert.Equal(build.clips[0], build.player.clip);
    }

    [Fact]
    public void NoChestOrNoKeyOpensNothingAndSpendsNothing()
    {
        FirstScene();
        Currency.numberOfChests = Currency.gEpic = 1;
        var open = OpenScene();
        var build = Host.Make<BuildChest>(b => b.clips = new[] { Clip(), Clip() });
        // First a chest without a key, then a key without a chest. Nothing is spent, chestsLeft
        // stays at 5, nothing counts as opened, and the epic token is kept.
        open.OpenChest();
        build.OpenChest();
        Currency.numberOfChests = 0;
        Currency.numberOfKeys = 1;
        open.OpenChest();
        build.OpenChest();
        Assert.Equal((0, 1, 1, 5, 0), (Currency.numberOfChests, Currency.numberOfKeys, Currency.gEpic, ADManager.instance.chestsLeft, Currency.chestsOpened));
        Assert.Empty(open.shardsToAdd);
        Assert.False(open.preventionPanel.activeSelf);
        Assert.Equal(build.clips[0], build.player.clip);
    }

    [Fact]
    public void ChestAndCapsuleRollsLandInTheirOddsBands()
    {
        FirstScene();
        var open = OpenScene();
        var capsule = ScriptableObject.CreateInstance<OpenableCapsule>();
        // Roll bands: up to 40 Champion, up to 82 Common, up to 90 Icon, up to 95 Epic, up to 98
        // Legendary and up to 100 Ultimate. Each band is probed at both ends.
        var bands = new[] { (0f, rarity.Champion), (40f, rarity.Champion), (40.01f, rarity.Common), (82f, rarity.Common), (82.01f, rarity.Icon),
            (90f, rarity.Icon), (90.01f, rarity.Epic), (95f, rarity.Epic), (95.01f, rarity.Legendary), (98f, rarity.Legendary), (98.01f, rarity.Ultimate), (100f, rarity.Ultimate) };
        foreach (var (roll, expected) in bands)
        {
            // Each roll is drawn once from the chest and once from a capsule whose percent range
            // is pinned to that roll.
            open.OpenChest(roll, roll);
            Assert.Equal(expected, open.shardsToAdd.Last().rarity);
            open.capsuleToOpen = capsule;
            capsule.minPercent = capsule.maxPercent = roll;
            open.OpenChest(roll, roll);
            open.capsuleToOpen = null;
            Assert.Equal(expected, open.shardsToAdd.Last().rarity);
        }
        // Twelve rolls, each drawn two ways, add 24 shards.
        Assert.Equal(24, open.shardsToAdd.Count);

        // Every skin of a band can be drawn, from a chest and from a capsule.
        foreach ((float roll, OpenableCapsule from) in new (float, OpenableCapsule)[] { (50f, null), (100f, null), (50f, capsule) })
        {
            open.capsuleToOpen = from;
            capsule.minPercent = capsule.maxPercent = roll;
            var names = new HashSet<string>();
            // Fifty draws at a fixed roll reach five distinct shard names in each case: Common and
            // Ultimate from a chest, and Common from a capsule.
            for (int i = 0; i < 50; i++) { open.OpenChest(roll, roll); names.Add(open.shardsToAdd.Last().name); }
            Assert.Equal(5, names.Count);
        }

        // With a capsule chosen, a bonus token still draws from its rarity band.
        Currency.gEpic = 1;
        // The bonus shard spends the epic token and gives an Epic even with a capsule chosen, and
        // the capsule stays selected.
        open.BonusShard();
        Assert.Equal((rarity.Epic, 0, capsule), (open.shardsToAdd.Last().rarity, Currency.gEpic, open.capsuleToOpen));
    }

    [Fact]
    public void J14_ACapsuleGivesItsGuaranteedChosenAndRolledShardsAndIsUsedUp()
    {
        FirstScene();
        var capsule = AssetBundle.LoadFromFile(Application.streamingAssetsPath + "/capsule").LoadAsset<OpenableCapsule>("New capsule 0");
        capsule.amountOwned = 1;
        PlayerInventory.instance.playerCapsules.Add(capsule);
        var open = OpenScene();
        var build = Host.Make<BuildChest>(b => { b.clips = new[] { Clip(), Clip() }; b.displayDrawnChampion.SetActive(false); });
        var tile = Host.Make<Capsule>(c => c.capsuleToOpen = capsule);
        Host.Frame();
        // After a frame, the capsule tile shows the owned count.
        Assert.Equal("1", tile.ownedCapsuleText.text);
        // EnableCapsule followed by the tile's SetInfo selects this capsule and shows both its
        // image and the open button.
        build.EnableCapsule();
        tile.SetInfo();
        Assert.Same(capsule, open.capsuleToOpen);
        Assert.Equal("Champion capsule", open.capsuleImage.sprite.name);
        Assert.True(open.capsuleImage.gameObject.activeSelf && build.openCaseButton.activeSelf);

        build.OpenChest();
        // The capsule yields three shards: its guaranteed Champion 3, one of its two chosen
        // shards, and a rolled Champion.
        Assert.Equal(3, open.shardsToAdd.Count);
        Assert.Equal(("Champion 3", rarity.Champion), (open.shardsToAdd[0].shardName, open.shardsToAdd[0].rarity));
        Assert.Contains(open.shardsToAdd[1].shardName, new[] { "Champion 8 Common 1", "Champion 8 Epic 1" });
        Assert.Equal(rarity.Champion, open.shardsToAdd[2].rarity);
        // Opening uses up the only capsule. It leaves the inventory with a count of 0, the
        // selection is cleared, and the tile is destroyed on the next frame.
        Assert.Empty(PlayerInventory.instance.playerCapsules);
        Assert.Equal(0, capsule.amountOwned);
        Assert.Null(open.capsuleToOpen);
        Assert.True(build.displayDrawnChampion.activeSelf && open.preventionPanel.activeSelf);
        Assert.False(open.capsuleImage.gameObject.activeSelf || build.openCaseButton.activeSelf);
        Host.Frame();
        Assert.True(tile == null);
    }

    [Fact]
    public void J15_LootScreenShowsATilePerOwnedItemSizesItsPanelsAndOpensTheDisenchantPanelBesideATile()
    {
        FirstScene();
        var inventory = PlayerInventory.instance;
        Shard Owned(string bundle, string name, int owned) { Shard shard = Load(bundle, name); shard.shardStat.shardsOwned = owned; return shard; }
        // Six champion shards, the last of them with zero owned.
        inventory.playerInventoryChampions.AddRange(Enumerable.Range(0, 6).Select(i => new Inventory(Owned("champions", "New shard " + i, i == 5 ? 0 : 1))));
        inventory.playerSummonerIcons.Add(new Inventory(Owned("icon", "New shard 1", 2)));
        inventory.playerInventorySkins.Add(new Inventory(Owned("epic", "New shard 3", 1)));
        inventory.playerInventorySkins.Add(new Inventory(Owned("common", "New shard 2", 1)));
        var capsule = AssetBundle.LoadFromFile(Application.streamingAssetsPath + "/capsule").LoadAsset<OpenableCapsule>("New capsule 1");
        capsule.amountOwned = 2;
        inventory.playerCapsules.Add(capsule);
        var loot = Host.Make<DisplayLoot>(d =>
        {
            d.imagePrefab = Host.Prefab<RawImage>(p => p.gameObject.AddComponent<ItemInfo>());
            d.materialPrefab = Host.Prefab<Capsule>().gameObject;
        });
        var scale = Host.Make<ScaleLoot>(s =>
        {
            (s.materialPanelGO, s.championPanelGO, s.skinsPanelGO, s.summonerIconPanelGO) = (loot.materialsGO, loot.championShardsGO, loot.skinShardsGO, loot.iconShardsGO);
        });
        Frames(2);

        // There are five champion tiles because the zero-owned shard gets none, plus one icon
        // tile, two skin tiles and one capsule tile.
        Assert.Equal((5, 1, 2, 1), (loot.championShardsGO.transform.childCount, loot.iconShardsGO.transform.childCount, loot.skinShardsGO.transform.childCount, loot.materialsGO.transform.childCount));
        Transform champion = loot.championShardsGO.transform.GetChild(4);
        Assert.Equal("Champion 4", champion.GetComponent<ItemInfo>().shardObject.shardName);
        // A champion tile's texture carries the shard's name.
        Assert.Equal("Champion 4", champion.GetComponent<RawImage>().texture.name);
        Assert.Equal(new[] { 2, 2 }, loot.skinShardsGO.transform.Cast<Transform>().Select(t => t.childCount));
        Assert.Equal("2", loot.materialsGO.transform.GetChild(0).GetComponent<Capsule>().ownedCapsuleText.text);
        // Panel heights: 225 for five champion tiles, 135 for each panel holding one or two items,
        // and 450 for the main panel.
        Assert.Equal((225f, 135f, 135f, 135f, 450f), (scale.championPanel.sizeDelta.y, scale.skinsPanel.sizeDelta.y, scale.summonerIconsPanel.sizeDelta.y, scale.materialPanel.sizeDelta.y, scale.Main.sizeDelta.y));

        var disenchant = Host.Make<DisenchantPanel>();
        disenchant.gameObject.SetActive(false);
        champion.position = new Vector3(10, 20, 0);
        champion.GetComponent<ItemInfo>().SetItemInfo();
        Assert.True(disenchant.gameObject.activeSelf);
        Assert.Same(champion.GetComponent<ItemInfo>(), disenchant.itemInfoScript);
        // The disenchant panel opens 92 units to the right of the tile at the same height: 10 + 92
        // = 102, with y at 20.
        Assert.Equal((102f, 20f), (disenchant.disenchantPanelGO.transform.position.x, disenchant.disenchantPanelGO.transform.position.y));
    }

    [Fact]
    public void J16_ForgeSpendsThreeFragmentsAKeyAndGrantsTheKeysAtTheEnd()
    {
        FirstScene();
        Currency.keyFragments = 7;
        var forge = Host.Make<Forge>();
        Assert.True(AudioManager.instance.sounds.First(s => s.name == "forge build").source.isPlaying);
        Host.Frame();
        // Seven fragments against one key that needs three: the text reads 7/3, the button is
        // enabled and the blinking flag is set.
        Assert.Equal((1, "7/3", true, true), (forge.amountToForge, forge.requiredFragments.text, forge.forgeBtn.interactable, forge.anim.GetBool("hasRequiredItems")));
        forge.amountField.text = "2";
        Host.Frame();
        // Two keys need six fragments, and the fill is 1 because 7 covers 6.
        Assert.Equal(("7/6", 1f), (forge.requiredFragments.text, forge.rightFill.fillAmount));
        forge.ForgeItem();
        // Forging spends 6 of the 7 fragments at once but grants no key yet.
        Assert.Equal((1, 0, true), (Currency.keyFragments, Currency.numberOfKeys, forge.forgeAnim.GetBool("isForging")));
        // Changing the amount to 3 before EndForge still grants the 2 keys chosen at forge time,
        // and the forge then closes.
        forge.amountField.text = "3";
        Host.Frame();
        forge.EndForge();
        Assert.Equal((2, false, false), (Currency.numberOfKeys, forge.forgeAnim.GetBool("isForging"), forge.gameObject.activeSelf));

        forge.gameObject.SetActive(true);
        Host.Frame();
        // When reopened, the amount is still 3: 1 of 9 fragments, button disabled, fill 1/9.
        Assert.Equal(("1/9", false, 1 / 9f), (forge.requiredFragments.text, forge.forgeBtn.interactable, forge.rightFill.fillAmount));
        forge.ForgeItem();
        // Forging without enough fragments spends nothing.
        Assert.Equal(1, Currency.keyFragments);
        forge.amountField.text = "0";
        Frames(2);
        // An amount of 0 is rejected: the amount returns to 1, the field is cleared and the text
        // shows 1/3.
        Assert.Equal((1, "", "1/3"), (forge.amountToForge, forge.amountField.text, forge.requiredFragments.text));
    }

    [Fact]
    public void J17_AChampionTokenDrawsAChampionFromResourcesAndShowsIt()
    {
        FirstScene();
        Currency.numberOfTokens = 1;
        var token = Host.Make<OpenChampionShard>();
        Host.Frame();
        // One token against a need of one: the text reads 1/1, the fill is full and the blinking
        // flag is set.
        Assert.Equal(("1/1", 1f, true), (token.currentTokens.text, token.rightFill.fillAmount, token.itemBlinkAnim.GetBool("hasRequiredItems")));
        token.OpenToken();
        string drawn = token.championName.text;
        Assert.StartsWith("Champion ", drawn);
        // The token is spent, and the image texture is named after the drawn champion.
        Assert.Equal((0, drawn, "Champion"), (Currency.numberOfTokens, token.championImage.texture.name, token.rarityText.text));
        Assert.True(token.anim.GetBool("isOpeningToken") && !token.toMainMenu_btn.activeSelf);
        // With no tokens left, a second open leaves the cleared name empty, so nothing was drawn.
        token.championName.text = "";
        token.OpenToken();
        Assert.Equal("", token.championName.text);
        token.AddToLoot();
        Assert.True(token.anim.GetBool("itemAddToLoot"));
        token.EndAnimation();
        // EndAnimation clears both animator flags and hides the token panel.
        Assert.False(token.anim.GetBool("itemAddToLoot") || token.anim.GetBool("isOpeningToken") || token.gameObject.activeSelf);
    }

    [Fact]
    public void ARevealedDuplicateRaisesItsCountWhileANewOrEmptiedShardGetsATile()
    {
        FirstScene();
        var open = OpenScene();
        Shard owned = Load("champions", "New shard 5"), emptied = Load("epic", "New shard 1");
        owned.shardStat.shardsOwned = 1;
        PlayerInventory.instance.playerInventoryChampions.Add(new Inventory(owned));
        PlayerInventory.instance.playerInventorySkins.Add(new Inventory(emptied));
        open.shardsToAdd.AddRange(new[] { Load("champions", "New shard 5"), Load("icon", "New shard 2"), Load("epic", "New shard 1") });
        var reveal = Reveal();
        reveal.AddToLoot();
        // A shard already owned once becomes owned twice and adds no new tile.
        Assert.Equal(2, owned.shardStat.shardsOwned);
        Assert.Equal(0, open.championShardsGO.transform.childCount);
        reveal.AddToLoot();
        // A new icon shard gets an inventory entry and a tile whose texture is named 2, and it is
        // saved to iconShards.sav.
        Assert.Equal("Icon 2", PlayerInventory.instance.playerSummonerIcons.Single().shardObject.shardName);
        Assert.Equal("2", open.iconShardsGO.transform.GetChild(0).GetComponent<RawImage>().texture.name);
        Assert.Contains("New shard 2", Saved("iconShards.sav"));
        reveal.AddToLoot();
        // A skin listed with zero owned rises to one and gets a tile without a second inventory
        // entry.
        Assert.Equal((1, 1, 1), (emptied.shardStat.shardsOwned, PlayerInventory.instance.playerInventorySkins.Count, open.skinShardsGO.transform.childCount));
        Assert.Single(PlayerInventory.instance.playerInventoryChampions);
        // The reveal hides itself after its last shard.
        Assert.False(reveal.gameObject.activeSelf);
    }
}
