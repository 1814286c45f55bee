/*
 * Drives the match flow through its screens: the champion draft with bans, picks, skins and
 * finalising, then the clicker fight, the turn-based clash and the stat countups that pay out
 * rewards. Helpers build each screen by hand with Host.Make and Host.Part, filling the same fields
 * a scene would, and Host.Frame and Frames move play forward. Every test starts from FirstScene,
 * and Draft runs the mode select's continue before it builds the champion select. Results pass
 * between steps through shared singletons such as PlayerInventory.instance, Currency and
 * ClashGameManager.instance, and the asserts read them from there.
 */
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class MatchTests : GameTest
{
    /// <summary>
    /// Builds an image under depth new GameObjects. Each loop pass gives the current transform a
    /// new parent and then climbs to that parent, so depth 3 gives the image a parent, grandparent
    /// and great-grandparent, while depth 0 adds no parents.
    /// </summary>
    static Image Slot(int depth = 3)
    {
        Image image = Host.Part<Image>();
        for (Transform t = image.transform; depth-- > 0; t = t.parent) t.SetParent(new GameObject().transform);
        return image;
    }

    /// <summary>
    /// Five slots, the same count as the Players Draft puts under the team object; each team's
    /// image lists are filled from these.
    /// </summary>
    static List<Image> Slots(int depth = 3) => Enumerable.Range(0, 5).Select(_ => Slot(depth)).ToList();

    /// <summary>
    /// Fails the test when any logged line mentions an exception, so errors that only reach the log
    /// still fail it.
    /// </summary>
    static void NoErrors() => Assert.DoesNotContain(Host.Log, l => l.Contains("Exception"));

    /// <summary>
    /// Marks champion shards owned by number and adds them to the inventory. After the ban phase
    /// the draft panel holds only these, as J23's assert on Champion 7, 8 and 9 shows.
    /// </summary>
    static void Own(params int[] champions)
    {
        foreach (int n in champions)
        {
            Shard shard = Load("champions", "New shard " + n);
            shard.shardStat.isOwned = true;
            PlayerInventory.instance.playerInventoryChampions.Add(new Inventory(shard));
        }
    }

    /// <summary>The champion select screen as its scene builds it, after the mode select's continue.</summary>
    static champSelect Draft(int mode, int map)
    {
        // Runs before the champion select is made, so the chosen mode and map are already set when
        // it is built, as the summary above requires.
        Host.Make<ModeSelect>(m => { m.mode = mode; m.map = map; m.difficulty = 2; }).ContinueButton();
        var grid = new GameObject("grid");
        var team = new GameObject("team");
        // Five Player objects sit under the object that becomes allyTeamGO.
        for (int i = 0; i < 5; i++) Host.Part<Player>().transform.SetParent(team.transform);
        Host.Make<ChampSelectChampSkins>(s => s.prefab = Host.Prefab<SelectableSkin>().gameObject);
        return Host.Make<champSelect>(c =>
        {
            // Every phase script starts disabled. startingBans of 2 and the two ally ban slots
            // match the two bans the second test makes.
            c.banPhaseScript = Host.Make<BanPhase>(b => { b.enabled = false; b.startingBans = 2; b.panelToInstantiate = grid; b.allyBanned = new[] { Slot(0), Slot(0) }; });
            c.pickPhaseScript = Host.Make<PickPhase>(p => p.enabled = false);
            c.finalisePhaseScript = Host.Make<FinalisePhase>(f => f.enabled = false);
            // J27 counts these rewards: 2000 mastery XP lifts the fighter to mastery level 1, and
            // the stats screen shows 150 and 300.
            c.fightPhaseScript = Host.Make<FightPhase>(f => { f.enabled = false; f.xpReward = 150; f.masteryReward = 2000; f.beReward = 300; });
            c.champPanel = grid;
            c.allyTeamGO = team;
            c.allyTeamImages = Slots();
            c.enemyTeamImages = Slots();
            c.allyTeamEffectImages = Slots(0);
            c.enemyTeamEffectImages = Slots(0);
            c.leftTimer = Slot(1);
            c.rightTimer = Slot(1);
            c.timerImages = new Sprite[2];
            c.champPrefab = Host.Prefab<ChampionSelectItem>(i => { i.gameObject.AddComponent<Image>(); i.selectButton = i.gameObject.AddComponent<Button>(); }).gameObject;
        });
    }

    /// <summary>
    /// One player pick: it takes the first champion that is neither selected nor banned, locks it
    /// in and runs a frame before the caller reads the teams.
    /// </summary>
    static void Pick(champSelect c)
    {
        c.pickPhaseScript.availableChamps.First(a => !a.isSelected && !a.isBanned).SetShard();
        c.LockInShard();
        Host.Frame();
    }

    [Fact]
    public void J23_DraftBansPicksSkinsFightAndUpgrades()
    {
        FirstScene();
        Own(7, 8, 9);
        Shard skin = Load("common", "New shard 0");
        PlayerInventory.instance.playerInventorySkins.Add(new Inventory(skin));
        champSelect c = Draft(1, 2);
        Host.Frame();
        // 136 items means every champion is listed during the ban phase, not only the three owned.
        Assert.Equal(136, c.champPanel.transform.childCount);
        // Child 3 is Champion 3, which is why the ban asserted below names it.
        c.champPanel.transform.GetChild(3).GetComponent<ChampionSelectItem>().SetShard();
        c.banPhaseScript.BanChampion();
        // Lets the ban phase run out. The asserts then show the ban stored and, two frames later,
        // phase 2 with the panel rebuilt from owned champions only.
        Frames(2, 21f);
        Assert.Equal(new[] { "Champion 3" }, c.banPhaseScript.bannedShards.Select(s => s.shardName));
        Frames(2);
        Assert.Equal(2, c.phase);
        Assert.Equal(new[] { "Champion 7", "Champion 8", "Champion 9" }, c.champPanel.transform.Cast<Transform>().Select(t => t.name));

        // The search matches part of a name, so "ion 8" leaves only Champion 8 active. Clearing
        // the text shows all three again before picking.
        ChampionSearch search = Host.Make<ChampionSearch>(s => s.searchField.text = "ion 8");
        search.Search(c.champPanel);
        Assert.Equal(new[] { false, true, false }, c.champPanel.transform.Cast<Transform>().Select(t => t.gameObject.activeSelf));
        search.searchField.text = "";
        search.Search(c.champPanel);

        // Seeds Unity's random generator so the enemy's choices repeat from run to run.
        Random.InitState(1);
        for (int i = 0; i < 3; i++) Pick(c);
        // All three enemy picks are distinct, and none is an ally pick or the banned Champion 3.
        Assert.Equal(3, c.enemyTeam.Select(s => s.shardName).Except(c.allyTeam.Select(s => s.shardName).Append("Champion 3")).Distinct().Count());
        Host.Frame();
        Assert.Equal(3, c.phase);

        Player first = c.allyTeamScripts[0];
        // Button 0 on the first ally opens the skin list with two entries; entry 1 is the owned
        // common skin, and turning its toggle on makes it the ally's skinShard.
        first.ClickOnButton(0);
        Host.Frame();
        Transform skins = ChampSelectChampSkins.instance.panel.transform;
        Assert.Equal(2, skins.childCount);
        skins.GetChild(1).GetComponent<SelectableSkin>().toggle.isOn = true;
        Host.Frame();
        Assert.Same(skin, first.skinShard);
        // After the second click, the finalise phase shows the champion and chosen skin by name.
        first.ClickOnButton(0);
        Assert.Equal("Champion 7 Common 0", c.finalisePhaseScript.skinNameText.text);

        // Confirming moves on to the fight phase, where button 1 on the second ally makes it the
        // champion the upgrade panel works on.
        c.ConfirmFinalisationChoices();
        Host.Frame();
        UpgradePanel upgrades = Host.Make<UpgradePanel>();
        Host.Frame();
        c.allyTeamScripts[1].ClickOnButton(1);
        Assert.Same(c.allyTeamScripts[1], c.fightPhaseScript.selectedChampion);
        Host.Frame();
        // Both upgrades act on the selected champion: health reads 550 and critical chance 5. Blue
        // essence falls to 950, 50 below the 1000 that FirstScene leaves, as the collection test
        // in ProfileTests shows.
        upgrades.UpgradeHP();
        upgrades.UpgradeCritical();
        Assert.Equal(950f, Currency.blueEssence);
        Assert.Equal(550f, c.allyTeamScripts[1].mainShard.champStats.health);
        Assert.Equal(5f, c.allyTeamScripts[1].mainShard.champStats.criticalChance);
        NoErrors();
    }

    [Fact]
    public void DraftEnemiesSkipTakenAndBannedChampionsAndPickTimeoutLoadsEarn1()
    {
        FirstScene();
        Own(0, 1, 2, 3, 4, 5, 6, 7);
        // Pick takes Champion 0, the first free item, so the enemy's first choice skips it and
        // lands on Champion 1.
        PlayerStats.instance.numberOfChampions = 2;
        champSelect c = Draft(0, 2);
        Host.Frame();
        Pick(c);
        Assert.Equal("Champion 1", c.enemyTeam[0].shardName);
        // Letting the pick timer run out loads the Earn1 scene.
        Frames(2, 31f);
        Assert.Equal("Earn1", Host.LastScene);

        // Eight owned champions, so three ally picks, three enemy picks and two bans can all
        // differ.
        PlayerStats.instance.numberOfChampions = 8;
        c = Draft(1, 2);
        Host.Frame();
        for (int i = 0; i < 2; i++)
        {
            // Bans Champion 0 and Champion 1 through the panel, filling the ban phase's two
            // startingBans.
            c.champPanel.transform.GetChild(i).GetComponent<ChampionSelectItem>().SetShard();
            c.banPhaseScript.BanChampion();
        }
        Frames(3);
        Assert.True(c.pickPhaseScript.availableChamps[0].isBanned && c.pickPhaseScript.availableChamps[1].isBanned);
        for (int i = 0; i < 3; i++) Pick(c);
        // 3 + 3 + 2 gives 8 distinct names, so no pick repeats another pick or a ban.
        Assert.Equal(8, c.allyTeam.Concat(c.enemyTeam).Concat(c.banPhaseScript.bannedShards).Select(s => s.shardName).Distinct().Count());
        NoErrors();
    }

    /// <summary>
    /// An inactive object, used for the victory and defeat panels that the code under test switches
    /// on.
    /// </summary>
    static GameObject Off()
    {
        var go = new GameObject();
        go.SetActive(false);
        return go;
    }

    /// <summary>A one-champion draft taken to the fight phase, with its champion chosen to fight.</summary>
    static champSelect Fighter()
    {
        FirstScene();
        Own(7);
        champSelect c = Draft(0, 3);
        Host.Frame();
        Pick(c);
        c.ConfirmFinalisationChoices();
        Host.Frame();
        // Button 0 makes the only ally the fight phase's selectedChampion, as J27 reads it back.
        c.allyTeamScripts[0].ClickOnButton(0);
        return c;
    }

    static Button Building()
    {
        // A clash building is a button that starts non-interactable and carries a Structure with
        // health 2, so two Attack calls bring it down. The game decides which buttons become
        // clickable.
        Button button = Host.Part<Image>().gameObject.AddComponent<Button>();
        button.interactable = false;
        button.gameObject.AddComponent<Structure>().health = 2;
        return button;
    }

    static List<Button> Lane(int length) => Enumerable.Range(0, length).Select(_ => Building()).ToList();

    /// <summary>
    /// The player's turn as the panel's buttons play it: select, press until the building falls, end;
    /// then the enemy's turn, when it has one.
    /// </summary>
    static void Raze(Button building)
    {
        Structure structure = building.GetComponent<Structure>();
        structure.SelectStructure();
        while (structure.health > 0) ClashGameManager.instance.Attack();
        // The frames before EndAttack give the fallen structure time to be destroyed, as J26 then
        // finds it null.
        Frames(2);
        ClashGameManager.instance.EndAttack();
        // Leaves time for the enemy's turn, so the next Raze starts on the player's turn again.
        Frames(10, 0.5f);
    }

    /// <summary>
    /// Builds a clash board. The player has four one-building lanes plus a champion, five
    /// structures in all. The enemy has two top buildings, one in each other lane and a champion,
    /// six in all. The player gets six attack tokens and the enemy gets enemyTokens. The three
    /// countups start inactive and are chained from mastery to level to essence.
    /// </summary>
    static ClashGameManager Clash(int enemyTokens)
    {
        var be = Host.Make<BEScoreCountup>(active: false);
        var level = Host.Make<LevelScoreCountup>(l => l.beGO = be.gameObject, active: false);
        var mastery = Host.Make<MasteryScoreCountup>(m => m.levelGO = level.gameObject, active: false);
        return Host.Make<ClashGameManager>(g =>
        {
            // The attack panel starts hidden, and selecting a structure shows it.
            g.panelGO.SetActive(false);
            (g.playerTop, g.playerMid, g.playerBot, g.playerNexus, g.playerChampion) = (Lane(1), Lane(1), Lane(1), Lane(1), Building());
            (g.enemyTop, g.enemyMid, g.enemyBot, g.enemyNexus, g.enemyChampion) = (Lane(2), Lane(1), Lane(1), Lane(1), Building());
            g.isVictoryPanel = new[] { Off(), Off() };
            (g.beScore, g.levelScore, g.masteryScore) = (be, level, mastery);
            (g.playerAttackTokens, g.enemyAttackTokens, g.isPlayerTurn) = (6, enemyTokens, true);
        });
    }

    [Fact]
    public void J25_ClickerFightGoldMinionsWavesKillsAndTheEnd()
    {
        FirstScene();
        // Difficulty 3 is set through the mode select's continue before the clicker game is built.
        Host.Make<ModeSelect>(m => m.difficulty = 3).ContinueButton();
        // Six minion prefabs and three lane animations, one per lane, shared by the player and
        // enemy managers.
        GameObject[] minions = Enumerable.Range(0, 6).Select(_ => Host.Prefab<Animator>().gameObject).ToArray();
        var lanes = new[] { new RuntimeAnimatorController(), new RuntimeAnimatorController(), new RuntimeAnimatorController() };
        ClickerGameManager game = Host.Make<ClickerGameManager>(g =>
        {
            (g.minions, g.laneAnimations, g.disabledColor) = (minions, lanes, new Color(0, 0, 0, 1));
            g.laneButtons = new[] { Host.Part<Button>(), Host.Part<Button>(), Host.Part<Button>() };
            g.victoryOrDefeatGos = new[] { Off(), Off() };
        }, active: false);
        // The enemy manager is a child of the inactive game, so it only becomes active when the
        // game does.
        ClickerGameEnemyManager enemy = Host.Make<ClickerGameEnemyManager>(e => { (e.minions, e.laneAnimations) = (minions, lanes); e.transform.SetParent(game.transform); });
        Shard mine = Load("champions", "New shard 7");
        ChampionSelect select = Host.Make<ChampionSelect>(s => { (s.selectedShard, s.gameGO, s.championSelectPanel) = (mine, game.gameObject, s.gameObject); (s.allyChampion, s.enemyChampion, s.panel) = (Slot(2), Slot(2), Slot(2).gameObject); });
        Host.Frame();
        // Locking in the chosen shard starts the game. The game images then show each side's
        // champion art.
        select.LockInShard();
        Frames(2, 10f);
        Assert.Same(mine.minImage, game.playerGameImage.sprite);
        Assert.Same(select.enemyShard.minImage, game.enemyGameImage.sprite);

        Host.Touch(new Vector2(3, 4));
        // 25 EarnGold calls give 25 gold. Switching to lane 1 and spawning twice leaves 0 gold and
        // one minion running lane 1's animation.
        for (int i = 0; i < 25; i++) game.EarnGold();
        Assert.Equal(25, game.gold);
        game.ChangeLane(1);
        game.SpawnMinion(0);
        game.SpawnMinion(0);
        Assert.Equal(0, game.gold);
        Assert.Same(lanes[1], game.parentGO.transform.GetChild(0).GetComponent<Animator>().runtimeAnimatorController);
        Assert.Equal(1, game.parentGO.transform.childCount);
        // After the waits, lane 1's button is white and lane 0 keeps the disabled colour. The
        // enemy's minion also runs lane 1's animation.
        Frames(8, 1f);
        Assert.Equal(Color.white, game.laneButtons[1].image.color);
        Assert.Equal(new Color(0, 0, 0, 1), game.laneButtons[0].image.color);
        Assert.Same(lanes[1], enemy.parentGO.transform.GetChild(0).GetComponent<Animator>().runtimeAnimatorController);

        // Collisions are sent by hand to an ally NPC against an enemy minion and the enemy
        // champion. Afterwards the game holds 20 gold, the minion's reward, with two minion kills
        // for the game and one for the enemy manager, and the victory panel is shown.
        NPC ally = Host.Make<NPC>(n => (n.health, n.damage, n.goldReward) = (10, 1, 15));
        EnemyNPC minion = Host.Make<EnemyNPC>(e => (e.health, e.damage, e.goldReward, e.tag) = (2, 3, 20, "Enemy"));
        EnemyNPC champion = Host.Make<EnemyNPC>(e => (e.health, e.damage, e.tag) = (4, 2, "EnemyChampion"));
        Host.Send(ally, "OnCollisionEnter2D", new Collision2D { collider = minion.gameObject.AddComponent<Collider2D>() });
        Host.Send(ally, "OnCollisionEnter2D", new Collision2D { collider = champion.gameObject.AddComponent<Collider2D>() });
        Frames(2);
        Assert.Equal((20, 2, 1), (game.gold, game.minionKills, enemy.minionKills));
        Assert.True(game.isVictory && game.victoryOrDefeatGos[1].activeSelf && minion.anim.GetBool("isDestroyed"));
        // Ending the death animation destroys the minion. EnableStatScreen then shows the stat
        // screen and hides the game.
        minion.DestroyAfterAnimation();
        game.EnableStatScreen();
        Host.Frame();
        Assert.True(minion == null && game.statScreen.activeSelf && !game.gameObject.activeSelf);
        NoErrors();
    }

    [Fact]
    public void J26_ClashTurnsPassFromTheFirstSelectionToADefeatAndToAVictoryWithRewards()
    {
        // The draft stays in reach so the fight's rewards can be read back from its fight phase.
        champSelect c = Fighter();
        ClashGameManager g = Clash(5);
        Host.Frame();
        Structure target = g.enemyTop[0].GetComponent<Structure>();
        // Selecting a target spends one player token, 6 to 5, and shows the attack panel.
        target.SelectStructure();
        Assert.True(g.playerAttackTokens == 5 && g.panelGO.activeSelf && g.selectedStructure == target);
        // Each Attack takes one health and counts one click, so two Attacks bring down the health
        // 2 building.
        g.Attack();
        Assert.Equal((1, 1f), (target.health, g.totalPlayerClicks));
        g.Attack();
        Frames(2);
        // EndAttack removes the fallen building from its lane, so top goes from 2 to 1. It also
        // hides the panel and hands the turn to the enemy.
        g.EndAttack();
        Assert.True(target == null && g.totalPlayerStructuresDestroyed == 1 && g.enemyTop.Count == 1 && !g.panelGO.activeSelf && !g.isPlayerTurn);
        // The enemy's turn spends one token (5 to 4), clicks twice to raze the player's only top
        // building, and then returns the turn.
        Frames(10, 0.5f);
        Assert.True(g.enemyAttackTokens == 4 && g.playerTop.Count == 0 && g.totalEnemyStructuresDestroyed == 1 && g.totalEnemyClicks == 2 && g.isPlayerTurn && !g.panelGO.activeSelf);
        // Each of these four razes is followed by an enemy turn, and four turns take the player's
        // remaining four structures, five in all. The match ends in defeat before the player ever
        // reaches the enemy champion.
        foreach (Button b in new[] { g.enemyTop[0], g.enemyMid[0], g.enemyBot[0], g.enemyNexus[0] }) Raze(b);
        Assert.True(!g.isVictory && g.isVictoryPanel[0].activeSelf && !g.gameObject.activeSelf && g.totalEnemyStructuresDestroyed == 5);
        g.EnableStatScreen();
        // The defeat sets the rewards to 0.2, 0.4 and 1 in place of the draft's 150, 2000 and 300.
        Assert.Equal(0.4f, g.masteryScore.valueToAdd);
        Assert.Equal((0.2f, 0.4f, 1f), (c.fightPhaseScript.xpReward, c.fightPhaseScript.masteryReward, c.fightPhaseScript.beReward));

        // With four tokens, the enemy razes four structures and leaves the player champion
        // standing. Six razes clear the whole enemy board for a victory, whose rewards are 2.4
        // times the defeat's.
        g = Clash(4);
        foreach (Button b in new[] { g.enemyTop[0], g.enemyTop[1], g.enemyMid[0], g.enemyBot[0], g.enemyNexus[0], g.enemyChampion }) Raze(b);
        Assert.True(g.isVictory && g.isVictoryPanel[1].activeSelf && g.totalPlayerStructuresDestroyed == 6 && g.totalEnemyStructuresDestroyed == 4 && g.playerChampion != null);
        Assert.Equal((0.48f, 0.96f, 2.4f), (c.fightPhaseScript.xpReward, c.fightPhaseScript.masteryReward, c.fightPhaseScript.beReward));
        NoErrors();
    }

    [Fact]
    public void ClashLanesClearFrontToBackThenTheNexusThenTheChampion()
    {
        Fighter();
        ClashGameManager g = Clash(0);
        List<Button> top = g.enemyTop.ToList();
        Host.Frame();
        // At the start only the front building of each lane is clickable; the second top building,
        // the nexus and the champion wait.
        Assert.Equal(new[] { true, false, true, true, false, false },
            new[] { top[0], top[1], g.enemyMid[0], g.enemyBot[0], g.enemyNexus[0], g.enemyChampion }.Select(b => b.interactable));
        Raze(top[0]);
        Assert.True(top[1].interactable);
        foreach (Button b in new[] { top[1], g.enemyMid[0], g.enemyBot[0] }) Raze(b);
        // The nexus opens once all three lanes are clear, and the champion opens only after the
        // nexus falls.
        Assert.True(g.enemyNexus[0].interactable && !g.enemyChampion.interactable);
        Raze(g.enemyNexus[0]);
        Assert.True(g.enemyChampion.interactable);
    }

    [Fact]
    public void J27_StatsCountRewardsIntoMasteryLevelAndEssenceAndSave()
    {
        champSelect c = Fighter();
        Shard fighter = c.fightPhaseScript.selectedChampion.mainShard;
        // Eight mastery borders; the screen shows border 1 for mastery level 1.
        var stats = Host.Make<StatsScreen>(s => s.masteryImages = Enumerable.Range(0, 8).Select(i => new Sprite { name = "border " + i }).ToArray(), active: false);
        // The countups are chained through these object fields, from mastery to level to essence
        // and then the stats screen. Only mastery starts active, and SwitchPanel moves on to the
        // next one.
        var be = Host.Make<BEScoreCountup>(b => (b.startCounting, b.waitTime, b.statScreenGO) = (true, 0.01f, stats.gameObject), active: false);
        var level = Host.Make<LevelScoreCountup>(l => (l.startCounting, l.waitTime, l.beGO) = (true, 0.01f, be.gameObject), active: false);
        var mastery = Host.Make<MasteryScoreCountup>(m => (m.startCounting, m.waitTime, m.levelGO) = (true, 0.01f, level.gameObject));
        Frames(105);
        // The draft's 2000 mastery reward lifts the fighter to mastery level 1, holding 2000 XP.
        Assert.Equal((1, 2000f), (fighter.shardStat.masteryLevel, fighter.shardStat.masteryLevelXP));
        mastery.SwitchPanel();
        Frames(105);
        Assert.Equal(3, PlayerStats.instance.playerLevel);
        level.SwitchPanel();
        Frames(105);
        // The 300 essence reward on top of FirstScene's 1000.
        Assert.Equal(1300f, Currency.blueEssence);
        be.SwitchPanel();
        Host.Frame();
        Assert.Equal(("150", "300"), (stats.levelRewardText.text, stats.blueEssenceRewardText.text));
        Assert.Equal("border 1", stats.masteryBorderImage.sprite.name);
        Assert.Contains("\"masteryLevel\":1", System.IO.File.ReadAllText(saveFolder + "/championShards.sav"));
        Assert.Contains("\"playerLevel\":3", System.IO.File.ReadAllText(saveFolder + "/playerStats.sav"));

        // Panels switched away mid-count count a later fight's rewards when they open again.
        var panels = new[] { mastery.gameObject, level.gameObject, be.gameObject };
        // Two later fights offer 100 and then 200 of each reward, and the first run is cut off
        // after 50 frames. Mastery XP goes from 2000 to 2250 and essence from 1300 to 1550, so 250
        // of the 300 offered is counted in each.
        foreach ((float reward, int frames) in new[] { (100f, 50), (200f, 105) })
        {
            (c.fightPhaseScript.masteryReward, c.fightPhaseScript.xpReward, c.fightPhaseScript.beReward) = (reward, reward, reward);
            foreach (GameObject panel in panels) panel.SetActive(true);
            Frames(frames);
            foreach (GameObject panel in panels) panel.SetActive(false);
        }
        Assert.Equal((2250f, 1550f), (fighter.shardStat.masteryLevelXP, Currency.blueEssence));
        Assert.Equal((4, 100f), (PlayerStats.instance.playerLevel, PlayerStats.instance.playerXP));
        NoErrors();
    }
}
