/*
 * Covers the profile screens: the skin inventory with disenchanting, the champion collection with
 * mastery buying and levelling, the profile's mastery summary, the summoner icon pages and the
 * mode select. Helpers make shards with set ownership and mastery, placeholder sprite sets named
 * by index, and each panel with the fields its scene would give it. Tests fill
 * PlayerInventory.instance before building a panel, then check effects through Currency,
 * PlayerStats, the popup and the .sav files in saveFolder.
 */
using System;
using System.IO;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class ProfileTests : GameTest
{
    /// <summary>
    /// Loads a shard and replaces its whole ShardStat, so ownership, copies held and mastery are
    /// exactly what the test passes.
    /// </summary>
    static Shard Owned(string bundle, string name, int shards = 1, bool owned = true, int level = 0, float xp = 0)
    {
        Shard s = Load(bundle, name);
        s.shardStat = new ShardStat { isOwned = owned, shardsOwned = shards, masteryLevel = level, masteryLevelXP = xp };
        return s;
    }

    /// <summary>
    /// Placeholder sprites named "art 0" upward, so asserts can tell which entry a panel chose.
    /// </summary>
    static Sprite[] Art(int n) => Enumerable.Range(0, n).Select(i => new Sprite { name = "art " + i }).ToArray();

    [Fact]
    public void J18_InventoryTilesShowTheSkinAndDisenchantPaysAndDropsTheShard()
    {
        FirstScene();
        var skins = PlayerInventory.instance.playerInventorySkins;
        // Two copies of an epic skin and one common skin.
        skins.Add(new Inventory(Owned("epic", "New shard 2", 2)));
        skins.Add(new Inventory(Owned("common", "New shard 0")));
        SkinInfoPanelControl panel = Host.Make<SkinInfoPanelControl>(p => p.skinInfoPanel.SetActive(false));
        DisplayInventory display = Host.Make<DisplayInventory>(d =>
        {
            d.imagePrefab = Host.Prefab<RawImage>(p => { p.gameObject.AddComponent<SkinInfo>(); p.gameObject.AddComponent<Disenchant>(); p.gameObject.AddComponent<OnSkinImageClick>(); });
            d.borderImage = Host.Prefab<RawImage>();
            d.epicSkinImage = Host.Prefab<RawImage>(p => p.name = "epic");
            d.legendarySkinImage = Host.Prefab<RawImage>(p => p.name = "legendary");
            d.ultimateSkinImage = Host.Prefab<RawImage>(p => p.name = "ultimate");
            d.legacyImage = Host.Prefab<RawImage>(p => p.name = "legacy");
        });
        ScaleToFit scale = Host.Make<ScaleToFit>(s => s.test.sizeDelta = new Vector2(10, 100));
        DisenchantButtonControl button = Host.Make<DisenchantButtonControl>(b =>
        {
            b.essenceRewardText = panel.disenchantOrangeReward;
            b.skinNameText = panel.championNameText;
            b.numTimesOwnedText = panel.numberOfTimesOwned;
            b.type = panel.rarityText;
        });
        Frames(2);

        Assert.Equal(2, display.transform.childCount);
        // ScaleToFit changes the test rect's height from 100 to 108.
        Assert.Equal(108, scale.test.sizeDelta.y);
        // The epic tile carries the epic and legacy overlays; the common tile carries none.
        Transform epicTile = display.transform.GetChild(0).GetChild(0);
        Assert.Equal("Champion 9 Epic 2", epicTile.GetComponent<RawImage>().texture.name);
        Assert.Equal(new[] { "epic(Clone)", "legacy(Clone)" }, epicTile.Cast<Transform>().Select(t => t.name));
        Assert.Equal(0, display.transform.GetChild(1).GetChild(0).childCount);

        // A click fills the info panel with the name in capitals, the rarity, the copies owned, a
        // price of 975 and a disenchant reward of 446.
        epicTile.GetComponent<OnSkinImageClick>().OnPointerClick(null);
        Assert.True(panel.skinInfoPanel.activeSelf);
        Assert.Equal("CHAMPION 9 EPIC 2", panel.championNameText.text);
        Assert.Equal("Epic Skin Shard", panel.rarityText.text);
        Assert.Equal("Owned: 2", panel.numberOfTimesOwned.text);
        Assert.Equal("975", panel.RPPriceText.text);
        Assert.Equal("446", panel.disenchantOrangeReward.text);
        Assert.Equal("Champion 9 Epic 2", panel.championImage.texture.name);

        // Each disenchant pays 446 orange essence and drops one copy. The second takes the last
        // copy, so the skin leaves the inventory and the next frame loads the Profile scene.
        button.Disenchant();
        Assert.Equal(446, Currency.orangeEssence);
        Assert.Equal("Owned: 1", panel.numberOfTimesOwned.text);
        button.Disenchant();
        Assert.Equal(892, Currency.orangeEssence);
        Assert.Single(skins);
        Host.Frame();
        Assert.Equal("Profile", Host.LastScene);
    }

    /// <summary>
    /// Builds the champion collection with its info panel and skin list. Only the collection starts
    /// active, the out parameters hand back the two panels, and two frames let the collection fill.
    /// </summary>
    static test Collection(out ItemInfoPanel info, out SkinListPanelControl skinList)
    {
        SkinListPanelControl list = skinList = Host.Make<SkinListPanelControl>(s => s.prefab = Host.Prefab<SelectableSkin>().gameObject, active: false);
        ItemInfoPanel panel = info = Host.Make<ItemInfoPanel>(i => { i.typeImages = Art(6); i.difficultyImages = Art(3); i.statImages = Art(3); i.skinListGO = list.gameObject; }, active: false);
        test collection = Host.Make<test>(t =>
        {
            t.prefab = Host.Prefab<CollectionItem>(c => c.gameObject.AddComponent<Image>()).gameObject;
            t.itemInfoPanelGO = panel.gameObject;
            t.masteryImages = Art(9);
            t.masteryImagesWOBorder = Art(8);
        });
        Frames(2);
        return collection;
    }

    [Fact]
    public void J19_CollectionBuysMasteryListsSkinsAndSearches()
    {
        FirstScene();
        // Champion 7 is owned with 100 XP and saved before the collection is built.
        PlayerInventory.instance.playerInventoryChampions.Add(new Inventory(Owned("champions", "New shard 7", xp: 100)));
        SaveGameLoot.instance.SaveGame();
        test collection = Collection(out ItemInfoPanel info, out SkinListPanelControl skinList);

        // 136 items, one for every champion whether owned or not.
        Assert.Equal(136, collection.parentGO.transform.childCount);
        CollectionItem item = collection.parentGO.transform.Cast<Transform>().Select(t => t.GetComponent<CollectionItem>()).Single(c => c.shardObject.name == "New shard 7");
        Assert.Equal(100, item.shardObject.shardStat.masteryLevelXP);
        Assert.Equal("Champion 7", item.championNameText.text);
        // An owned champion at level 0 shows art 0, while the unowned one in the mastery test
        // shows art 8.
        Assert.Equal("art 0", item.masteryImage.sprite.name);

        item.ShowInfoPanel();
        // Holds the buy button for 20 frames. Each XP point costs one blue essence, so essence
        // falls from 1000 by exactly the XP gained, and the new XP is saved.
        info.EarnMasteryPoints();
        Frames(20);
        info.StopEarning();
        float bought = item.shardObject.shardStat.masteryLevelXP - 100;
        Assert.True(bought > 0);
        Assert.Equal(1000 - bought, Currency.blueEssence, 3);
        Assert.Equal(100 + bought, PlayerInventory.instance.playerInventoryChampions[0].shardObject.shardStat.masteryLevelXP, 3);
        Assert.Contains(FormattableString.Invariant($"\"masteryLevelXP\":{100 + bought}"), File.ReadAllText(saveFolder + "/championShards.sav"));
        Assert.Equal("Champion 7", info.championNameText.text);

        // The skin list has five entries; choosing entry 2 swaps the name and art to that skin
        // after a frame.
        info.SkinList(true);
        Assert.Equal(5, skinList.panel.transform.childCount);
        Host.Frame();
        Assert.Equal("Champion 7", info.championImage.sprite.name);
        skinList.panel.transform.GetChild(2).GetComponent<SelectableSkin>().toggle.isOn = true;
        Host.Frame();
        Assert.Equal("Champion 7 Epic 0", info.championNameText.text);
        Assert.Equal("Champion 7 Epic 0", info.championImage.sprite.name);

        // Matches case-insensitively on part of the name: CHAMPION 13 shows Champion 13 and 130 to
        // 135, seven of the 136.
        ChampionSearch search = Host.Make<ChampionSearch>(s => s.searchField.text = "CHAMPION 13");
        search.Search(collection.parentGO);
        Assert.Equal(7, collection.parentGO.transform.Cast<Transform>().Count(t => t.gameObject.activeSelf));
        search.searchField.text = "";
        search.Search(collection.parentGO);
        Assert.Equal(136, collection.parentGO.transform.Cast<Transform>().Count(t => t.gameObject.activeSelf));
    }

    /// <summary>
    /// Gives the mastery display its sprite sets and puts the champion image under a parent, whose
    /// active state the tests read.
    /// </summary>
    static CalculateMastery Mastery() => Host.Make<CalculateMastery>(c =>
    {
        c.backgroundImages = Art(2); c.flagImages = Art(8); c.images = Art(8);
        c.championImage.transform.SetParent(Host.Part<Image>().transform);
    });

    [Fact]
    public void J20_ProfileShowsTheMostMasteredOwnedChampionAndTotal()
    {
        FirstScene();
        var champs = PlayerInventory.instance.playerInventoryChampions;
        champs.Add(new Inventory(Owned("champions", "New shard 3", owned: false, level: 3, xp: 13000)));
        // With only an unowned champion, even one at level 3, no shard is chosen, the total reads
        // 0, and the image's parent and the flag stay hidden.
        CalculateMastery empty = Mastery();
        Frames(3);
        Assert.Null(empty.shard);
        Assert.Equal("0", empty.totalMasteryText.text);
        Assert.False(empty.championImage.transform.parent.gameObject.activeSelf);
        Assert.False(empty.flagImage.gameObject.activeSelf);

        champs.Add(new Inventory(Owned("champions", "New shard 1", level: 1, xp: 2000)));
        champs.Add(new Inventory(Owned("champions", "New shard 2", level: 2, xp: 7000)));
        // Among the owned champions the level 2 one wins, and its flag and level images use index
        // 2.
        CalculateMastery mastery = Mastery();
        Frames(3);
        Assert.Equal("New shard 2", mastery.shard.name);
        Assert.Equal("6", mastery.totalMasteryText.text);
        Assert.Equal("Champion 2 icon", mastery.championImage.sprite.name);
        Assert.Equal("art 2", mastery.flagImage.sprite.name);
        Assert.Equal("art 2", mastery.masteryLevelImage.sprite.name);
        Assert.Equal(1001f / 6600, mastery.masteryFillImage.fillAmount, 4);
        Assert.True(mastery.championImage.transform.parent.gameObject.activeSelf);
    }

    /// <summary>
    /// 32 icon slots, each with a SelectableIcon pointing at its own image.
    /// </summary>
    static SelectPlayerIcon IconPanel() => Host.Make<SelectPlayerIcon>(p => p.iconImages = Enumerable.Range(0, 32).Select(i =>
    {
        Image image = Host.Part<Image>();
        image.gameObject.AddComponent<SelectableIcon>().iconImage = image;
        image.transform.SetParent(p.transform);
        return image;
    }).ToArray());

    [Fact]
    public void J21_OwnedIconsShowAndTheChosenOneIsSavedForTheNextStart()
    {
        FirstScene();
        // Icon 1 is not owned, so the page shows 0, 2, 3, 4 and 5 and fills the next slot with the
        // placeholder.
        for (int i = 0; i < 6; i++) PlayerInventory.instance.playerSummonerIcons.Add(new Inventory(Owned("icon", "New shard " + i, owned: i != 1)));
        SelectPlayerIcon panel = IconPanel();
        Host.Frame();
        Assert.Equal(new[] { "0", "2", "3", "4", "5", "unknown champion" }, panel.iconImages.Take(6).Select(i => i.sprite.name));
        Assert.Equal("Showing icons 1 - 32", panel.pageText.text);
        Assert.False(panel.decreaseButton.interactable);

        // Choosing slot 2, which holds icon 3, and confirming sets the icon, hides the panel and
        // saves it. After Reset and a fresh FirstScene the icon is loaded back.
        panel.iconImages[2].GetComponent<SelectableIcon>().SelectIcon();
        panel.SelectIcon();
        Assert.Equal("3", PlayerStats.instance.summonerIcon.name);
        Assert.False(panel.gameObject.activeSelf);
        Assert.Contains("\"summonerIconName\":\"3\"", File.ReadAllText(saveFolder + "/playerStats.sav"));

        Host.Reset();
        FirstScene();
        Assert.Equal("3", PlayerStats.instance.summonerIcon.name);
    }

    [Fact]
    public void IconPagesShowThirtyTwoOwnedEachThenPlaceholders()
    {
        FirstScene();
        // 40 owned icons: page 1 holds 0 to 31, page 2 holds 32 to 39 and then placeholders, and
        // page 3 holds only placeholders.
        for (int i = 0; i < 40; i++)
        {
            Shard icon = ScriptableObject.CreateInstance<Shard>();
            icon.image = new Sprite { name = "icon " + i };
            icon.shardStat.isOwned = true;
            PlayerInventory.instance.playerSummonerIcons.Add(new Inventory(icon));
        }
        SelectPlayerIcon panel = IconPanel();
        Assert.Equal("icon 31", panel.iconImages[31].sprite.name);
        panel.SwitchPage(1);
        Host.Frame();
        Assert.Equal("Showing icons 33 - 64", panel.pageText.text);
        Assert.True(panel.decreaseButton.interactable);
        Assert.Equal(new[] { "icon 32", "icon 39", "unknown champion" }, new[] { 0, 7, 8 }.Select(i => panel.iconImages[i].sprite.name));
        panel.iconImages[7].GetComponent<SelectableIcon>().SelectIcon();
        Assert.Equal("icon 39", PlayerStats.instance.summonerIcon.name);
        panel.SwitchPage(1);
        Assert.All(panel.iconImages, i => Assert.Equal("unknown champion", i.sprite.name));
        // A step of -2 moves back two pages to the first.
        panel.SwitchPage(-2);
        Assert.Equal("icon 0", panel.iconImages[0].sprite.name);
        Assert.Equal("icon 31", panel.iconImages[31].sprite.name);
    }

    /// <summary>
    /// The toggles share one group, so turning one on turns the others off.
    /// </summary>
    static Toggle[] Toggles(int n)
    {
        ToggleGroup group = Host.Part<ToggleGroup>();
        return Enumerable.Range(0, n).Select(i => { Toggle t = Host.Part<Toggle>(); t.group = group; return t; }).ToArray();
    }

    [Fact]
    public void J22_ModeSelectTakesModeAndMapFromTogglesAndOpensChampionSelect()
    {
        FirstScene();
        PlayerStats.playerName = "Tester";
        GameObject champSelectPanel = Host.Part<Transform>("champ select").gameObject;
        champSelectPanel.SetActive(false);
        ModeSelect mode = Host.Make<ModeSelect>(m => { m.toggles = Toggles(2); m.mapToggles = Toggles(4); m.champSelectPanelGO = champSelectPanel; });
        ButtonPositioning positioning = Host.Make<ButtonPositioning>(b =>
        {
            b.toggles = mode.mapToggles;
            b.texts = Enumerable.Range(0, 4).Select(i => new GameObject("text " + i)).ToArray();
        });
        Assert.True(AudioManager.instance.sounds.First(s => s.name == "Mode select music").source.isPlaying);
        // Map toggle 2 is turned on after toggle 0, so it wins and gives map 3. Mode toggle 1
        // gives mode 1, so the map number runs one above its toggle index while the mode matches
        // its index.
        mode.toggles[1].isOn = true;
        mode.mapToggles[0].isOn = true;
        mode.mapToggles[2].isOn = true;
        Host.Frame();
        Assert.Equal(1, mode.mode);
        Assert.Equal(3, mode.map);
        Assert.Equal("Tester", mode.usernameText.text);
        // Only the text for the chosen map is shown.
        Assert.Equal(new[] { false, false, true, false }, positioning.texts.Select(t => t.activeSelf));
        Assert.Equal(370f, positioning.modeSelectToggles.transform.localPosition.x);

        mode.toggles[0].isOn = true;
        Host.Frame();
        Assert.Equal(0, mode.mode);
        // Continue opens the champion select panel, hides the mode select and keeps it as
        // ModeSelect.instance.
        mode.ContinueButton();
        Assert.True(champSelectPanel.activeSelf);
        Assert.False(mode.gameObject.activeSelf);
        Assert.Same(mode, ModeSelect.instance);
    }

    [Fact]
    public void DisenchantRewardGoesByRarityAndTypeAndATextThatIsNoNumberPaysNothing()
    {
        FirstScene();
        var skins = PlayerInventory.instance.playerInventorySkins;
        skins.Add(new Inventory(Owned("ultimate", "New shard 1", 2)));
        // Three Disenchant components, each with its rarity set on SkinInfo, work out rewards of
        // 1073, 607 and 248 on the first frame.
        Disenchant[] rewards = new[] { "Ultimate", "Legendary", "Common" }.Select(r => Host.Make<Disenchant>(d => d.gameObject.AddComponent<SkinInfo>().rarity = r)).ToArray();
        DisenchantButtonControl button = Host.Make<DisenchantButtonControl>(b =>
        {
            b.type.text = "Champion";
            b.essenceRewardText.text = "300";
            b.skinNameText.text = skins[0].shardObject.shardName.ToUpper();
        });
        Host.Frame();
        Assert.Equal(new[] { 1073, 607, 248 }, rewards.Select(r => r.onDisenchantRewardOrange));

        // A Champion type pays its 300 in blue essence, taking it from 1000 to 1300.
        button.Disenchant();
        Assert.Equal(1300, Currency.blueEssence);
        Assert.Equal(0, Currency.orangeEssence);
        Assert.Equal("Owned: 1", button.numTimesOwnedText.text);
        button.type.text = "Ultimate Skin Shard";
        // A reward text with a comma does not parse as a number, so nothing is paid. The last copy
        // still goes, though, and the Profile scene loads.
        button.essenceRewardText.text = "1,073";
        button.Disenchant();
        Assert.Equal(0, Currency.orangeEssence);
        Assert.Equal(1300, Currency.blueEssence);
        Assert.Empty(skins);
        Host.Frame();
        Assert.Equal("Profile", Host.LastScene);
    }

    [Fact]
    public void MasteryLevelsAtItsThresholdUpToSevenAndTheHeldButtonNeedsEssence()
    {
        FirstScene();
        test collection = Collection(out ItemInfoPanel info, out _);
        CollectionItem item = collection.parentGO.transform.GetChild(0).GetComponent<CollectionItem>();
        // The first collection item is the unowned Champion 0, which shows art 8.
        Assert.Equal("art 8", item.masteryImage.sprite.name);
        // At 1799 XP the champion stays at level 0. At 1800 it reaches level 1, gains a skill
        // point, shows the popup, switches to art 1 and rewrites the deleted save.
        item.shardObject.shardStat = new ShardStat { isOwned = true, masteryLevelXP = 1799 };
        Host.Frame();
        Assert.Equal(0, item.shardObject.shardStat.masteryLevel);
        File.Delete(saveFolder + "/championShards.sav");
        item.shardObject.shardStat.masteryLevelXP = 1800;
        Host.Frame();
        Assert.Equal(1, item.shardObject.shardStat.masteryLevel);
        Assert.Equal(1, PlayerStats.instance.skillPoints);
        Assert.Equal("You reached level 1 mastery on Champion 0", GameManager.instance.popupMainText.text);
        Assert.Equal("art 1", item.masteryImage.sprite.name);
        Assert.True(File.Exists(saveFolder + "/championShards.sav"));
        // At 5999 XP the level is still 1. At level 7 even 1e6 XP levels no further and adds no
        // skill point.
        item.shardObject.shardStat.masteryLevelXP = 5999;
        Host.Frame();
        Assert.Equal(1, item.shardObject.shardStat.masteryLevel);
        item.shardObject.shardStat = new ShardStat { isOwned = true, masteryLevel = 7, masteryLevelXP = 1e6f };
        Host.Frame();
        Assert.Equal(7, item.shardObject.shardStat.masteryLevel);
        Assert.Equal(1, PlayerStats.instance.skillPoints);

        // With 0.5 essence, holding the buy button shows the not-enough popup and leaves both the
        // essence and the XP unchanged.
        Frames(4, 1f);
        item.ShowInfoPanel();
        Currency.blueEssence = 0.5f;
        info.EarnMasteryPoints();
        Frames(3);
        Assert.Equal("You don't have enough essence", GameManager.instance.popupMainText.text);
        Assert.Equal(0.5f, Currency.blueEssence);
        Assert.Equal(1e6f, item.shardObject.shardStat.masteryLevelXP);
    }
}
