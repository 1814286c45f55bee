// The start. It plays the engine's part, through the engine stand-in's host (stubs/), for the first
// scene and the scenes this path loads, presses Play on the splash screen and prints what happened.
using System;
using System.IO;
using System.Linq;
using UnityEngine;

public static class Start
{
    /// <summary>Every sound the scripts play by name.</summary>
    public static readonly string[] SoundNames =
    {
        "Add essence", "Background music", "Ban champion", "Ban phase", "Begin pick phase", "Build chest", "Button click 2",
        "Champion select music", "Defeat music", "Lock in", "Mode select music", "Open chest", "Pick phase",
        "Stats screen music", "Summoners rift music", "Victory music", "buildChest", "epic", "finalShard", "forge build",
        "legendary", "normalShard", "openChest", "ultimate",
    };

    public static LoadSceneFromSplashScreen splashScreen;
    public static WelcomePanel welcomePanel;

    public static int Main(string[] args)
    {
        Host.PersistentDataPath = Path.GetFullPath(args.Length > 0 ? args[0] : "save");
        Host.SceneLoaded = scene =>
        {
            Console.WriteLine("Scene loaded: " + scene);
            BuildScene(scene);
        };
        Console.WriteLine("Save folder: " + Application.persistentDataPath);
        FirstScene();
        RunUntil("SplashScreen");
        Host.Frame(0.1f);
        Console.WriteLine("Splash screen shows the username \"" + splashScreen.usernameText.text + "\"; pressing Play");
        splashScreen.LoadProfile();
        RunUntil("Profile");
        Host.Frame(0.1f);
        Host.Frame(0.1f);
        Console.WriteLine(welcomePanel != null ? "New player: the welcome gift was given and saved" : "Returning player: the save was loaded, the welcome panel went");
        PlayerStats stats = PlayerStats.instance;
        Console.WriteLine($"Level {stats.playerLevel}, XP {stats.playerXP}, blue essence {Currency.blueEssence}, orange essence {Currency.orangeEssence}, chests {Currency.numberOfChests}, keys {Currency.numberOfKeys}");
        Console.WriteLine("Champions: " + string.Join(", ", PlayerInventory.instance.playerInventoryChampions.Select(c => c.shardObject.shardName)));
        Console.WriteLine("Icons: " + string.Join(", ", PlayerInventory.instance.playerSummonerIcons.Select(c => c.shardObject.shardName)));
        return 0;
    }

    static void RunUntil(string scene)
    {
        for (int i = 0; i < 100 && Host.LastScene != scene; i++) Host.Frame(0.1f);
        if (Host.LastScene != scene) throw new InvalidOperationException(scene + " never loaded");
    }

    static Sprite Art(string name) => new Sprite { name = name, texture = new Texture2D { name = name } };

    /// <summary>The first scene's objects with their scene values.</summary>
    public static void FirstScene()
    {
        Host.Make<PlayerStats>(p =>
        {
            p.numberOfChampions = 136;
            p.numberOfCommon = p.numberOfEpic = p.numberOfLegendary = p.numberOfUltimate = 5;
            p.numberOfSummonerIcons = 6;
            p.masteryXPRequired = new[] { 1800, 6000, 12600, 21600, 33000, 46800, 63000 };
            p.xpNeededMultiplier = 1;
            p.summonerIcon = Art("unknown champion image");
        });
        Host.Make<PlayerInventory>();
        Host.Make<SaveGameLoot>();
        Host.Make<AudioManager>(a => a.sounds = SoundNames.Select(n => new Sound { name = n, clip = new AudioClip { name = n }, volume = 1 }).ToArray());
        Host.Make<GameManager>(g =>
        {
            g.defaultImages = new[] { Art("level up"), Art("failed") };
            g.transparentTexture = Art("transparent");
            g.unknownChampion = Art("unknown champion");
            // The popup window is part of the manager's canvas, so it stays with it across scenes.
            foreach (Component part in new Component[] { g.popupWindow.transform, g.popupImage, g.popupTitleText, g.popupMainText })
                part.transform.SetParent(g.transform, false);
            g.popupWindow.SetActive(false);
        });
        Host.Make<IdleEarn>(i =>
        {
            i.BEReward = 50;
            i.OEReward = 10;
            i.keyReward = 1;
            i.chestReward = 1;
        });
        Host.Make<BannerAd>();
        Host.Make<ADManager>(a => a.chestsLeft = 5);
        Host.Make<BootUpGame>();
    }

    /// <summary>What each scene on this path needs.</summary>
    public static void BuildScene(string scene)
    {
        switch (scene)
        {
            case "SplashScreen":
                splashScreen = Host.Make<LoadSceneFromSplashScreen>(s => s.loadingEffect.SetActive(false));
                break;
            case "Profile":
                welcomePanel = Host.Make<WelcomePanel>();
                break;
        }
    }
}
