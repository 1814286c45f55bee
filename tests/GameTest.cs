using System;
using System.IO;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// Each test starts from an empty host, a fresh save folder and the game's static starting values.
/// </summary>
public abstract class GameTest : IDisposable
{
    protected readonly string saveFolder = Path.Combine(Path.GetTempPath(), "game-tests", Guid.NewGuid().ToString("N"));

    protected GameTest()
    {
        Host.Reset();
        Host.PersistentDataPath = saveFolder;
        Currency.orangeEssence = 0;
        Currency.blueEssence = 1000f;
        Currency.numberOfGems = Currency.numberOfChests = Currency.numberOfKeys = Currency.chestsOpened = Currency.numberOfTokens = 0;
        Currency.gEpic = Currency.gLegendary = Currency.gUltimate = Currency.keyFragments = 0;
        PlayerStats.playerName = string.Empty;
    }

    /// <summary>The first scene as the start builds it, after its first frame, without the boot into the splash screen.</summary>
    protected static void FirstScene()
    {
        Start.FirstScene();
        UnityEngine.Object.Destroy(UnityEngine.Object.FindObjectOfType<BootUpGame>().gameObject);
        Host.Frame();
    }

    protected static void Frames(int count, float seconds = 0.02f)
    {
        for (int i = 0; i < count; i++) Host.Frame(seconds);
    }

    /// <summary>A shard as the game loads it from a bundle.</summary>
    protected static Shard Load(string bundle, string name) =>
        AssetBundle.LoadFromFile(Application.streamingAssetsPath + "/" + bundle).LoadAsset<Shard>(name);

    public void Dispose()
    {
        Host.Reset();
        if (Directory.Exists(saveFolder)) Directory.Delete(saveFolder, true);
    }
}
