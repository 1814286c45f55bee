/*
 * Exercises the card minigame, the video-ad and banner requesters, several visual effect
 * components and the TextMeshPro benchmark spawner through the shared test host. Components are
 * built with Host.Make, whose callback sets their fields. Time moves only through Host.Frame or
 * the Frames helper, so every check on videos, rotation or animation is tied to an explicit count
 * of frames and seconds. The betting arithmetic relies on the 1000 blue essence that every test
 * starts from.
 */
using System.Collections.Generic;
using System.Linq;
using GoogleMobileAds.Api;
using TMPro;
using UnityEngine;
using UnityEngine.Video;
using Xunit;

public class EffectTests : GameTest
{
    /// <summary>
    /// Three named textures. The card tests look up payouts by texture name, and cards[0] is the
    /// blue card, which doubles the stake.
    /// </summary>
    readonly Texture2D[] cards = { new Texture2D { name = "blue card" }, new Texture2D { name = "red card" }, new Texture2D { name = "yellow card" } };

    TFMinigame Cards()
    {
        TFMinigame game = Host.Make<TFMinigame>(t => (t.cardImages, t.image.texture, t.speed) = (cards, cards[0], 0.1f));
        Host.Frame();
        return game;
    }

    static void Bet(TFMinigame game, string amount)
    {
        game.betAmountIF.text = amount;
        // The two frames let the game read the typed amount before StartGame stakes it.
        Frames(2);
        game.StartGame();
    }

    /// <summary>
    /// The clip lasts frames/10 seconds and renders at 64×32. For example, Clip(10) runs one second
    /// and Clip(5) half a second.
    /// </summary>
    static VideoClip Clip(ulong frames) => new VideoClip { frameCount = frames, frameRate = 10, width = 64, height = 32 };

    [Fact]
    public void J28_CardGameStakesCyclesSettlesOnTheStoppedCardAndCashesOut()
    {
        TFMinigame game = Cards();
        Bet(game, "100");
        // Staking 100 of the starting 1000 leaves 900 at once, before any card is settled.
        Assert.Equal(900f, Currency.blueEssence);
        var seen = new HashSet<Texture>();
        for (int i = 0; i < 40; i++)
        {
            Host.Frame();
            seen.Add(game.image.texture);
        }
        // More than one distinct texture over 40 frames shows that the image is cycling.
        Assert.True(seen.Count > 1);
        Texture stopped = game.image.texture;
        game.StopGame();
        Host.Frame(0.25f);
        // Once stopped, a further quarter-second frame must not change the card.
        Assert.Same(stopped, game.image.texture);
        // The payouts the test expects: blue doubles the stake to 200, yellow halves it to 50, and
        // red loses it.
        float won = new Dictionary<string, float> { ["blue card"] = 200, ["yellow card"] = 50, ["red card"] = 0 }[game.image.texture.name];
        Assert.Equal(won, game.currentBet);
        game.CashOut();
        Assert.Equal(900f + won, Currency.blueEssence);
        Host.Frame();
        // Second round: stake 80 from 900+won, force the blue card, stop, then start again without
        // cashing out. The balance stays at 820+won, so the unclaimed 160 is not paid and the
        // restart takes no new stake.
        Bet(game, "80");
        game.image.texture = cards[0];
        game.StopGame();
        Host.Frame(0.25f);
        game.StartGame();
        Assert.Equal(820f + won, Currency.blueEssence);
    }

    [Fact]
    public void CardsDoubleHalveUpOrLoseTheBetAndABetAboveTheBalanceStakesNothing()
    {
        TFMinigame game = Cards();
        // 5000 exceeds the 1000 balance, so the game does not start and nothing is deducted.
        Bet(game, "5000");
        Assert.False(game.isPlaying);
        Assert.Equal(1000f, Currency.blueEssence);
        // Each tuple is card index, bet and expected settled bet: blue turns 100 into 200, yellow
        // turns 7 into 4, and red turns 100 into 0. Balance trace: 1000 − 100 + 200 − 7 + 4 − 100
        // + 0 = 997.
        foreach ((int card, string bet, float result) in new[] { (0, "100", 200f), (2, "7", 4f), (1, "100", 0f) })
        {
            Bet(game, bet);
            // Setting the texture before StopGame decides which card settles.
            game.image.texture = cards[card];
            game.StopGame();
            Host.Frame(0.25f);
            Assert.Equal(result, game.currentBet);
            game.CashOut();
            Host.Frame();
        }
        Assert.Equal(997f, Currency.blueEssence);
    }

    [Fact]
    public void J29_AWatchedVideoGivesAChestAndAKeyAndABannerLoadsAndHides()
    {
        FirstScene();
        VideoAdRequester requester = Host.Make<VideoAdRequester>();
        requester.ShowVideoAd();
        requester.ShowVideoAd();
        // Two requests give exactly one chest and one key, and the log shows that a request
        // arrived before an ad had loaded.
        Assert.Equal((1, 1), (Currency.numberOfChests, Currency.numberOfKeys));
        Assert.Contains("Ad not yet loaded", Host.Log);
        BannerAd.instance.RequestBanner();
        // BannerView.Live counts existing banners: requesting one creates it, and hiding it brings
        // the count back to zero.
        Assert.Equal(1, BannerView.Live);
        Assert.Contains("HandleAdLoaded event received", Host.Log);
        BannerAd.instance.HideBanner();
        Assert.Equal(0, BannerView.Live);
    }

    [Fact]
    public void J31_EffectsDoWhatTheySay()
    {
        FirstScene();
        // 90 degrees per second over five 0.1-second frames gives the 45 degrees checked below.
        RotateCircle circle = Host.Make<RotateCircle>(r => r.rotateSpeed = 90);
        GameObject shown = new GameObject();
        shown.SetActive(false);
        PrepareVideo video = Host.Make<PrepareVideo>(v =>
        {
            (v.player.clip, v.clips, v.destroyPlayerAfterFinish) = (Clip(10), new List<VideoClip> { Clip(5) }, true);
            v.gosToActivate.Add(new PrepareVideo.clip { goToActivate = shown, frameToActiavteAt = 4 });
        });
        // Before playback the image shows the transparent texture, and the render texture takes
        // the clip's 64×32 size.
        Assert.Same(GameManager.instance.transparentTexture.texture, video.image.texture);
        Assert.Equal((64, 32), (video.player.targetTexture.width, video.player.targetTexture.height));
        Host.Make<OpenSceneButtonControl>(o => o.playerStartTexture = new Texture2D());
        TESTINGVIDEOREMOVE opening = Host.Make<TESTINGVIDEOREMOVE>(t => t.player.clip = Clip(10));
        Assert.Same(OpenSceneButtonControl.instance.playerStartTexture, opening.image.texture);
        // 60 frames at 30 fps make a two-second clip.
        AddToLootEffect loot = Host.Make<AddToLootEffect>(a => a.player.clip = new VideoClip { frameCount = 60, frameRate = 30 });
        Frames(5, 0.1f);
        Assert.Equal(45f, circle.transform.eulerAngles.z, 3);
        Assert.True(shown.activeSelf);
        Assert.Same(video.player.targetTexture, video.image.texture);
        Assert.Same(opening.player.targetTexture, opening.image.texture);
        // The finalShard sound is already playing half a second in.
        Assert.True(AudioManager.instance.sounds.First(s => s.name == "finalShard").source.isPlaying);
        // Two seconds in total outlast the one-second clip plus the half-second follow-on, so the
        // player is destroyed. The loot effect's two-second clip has also ended and its component
        // is gone. Unity's overloaded == reports destroyed objects as null.
        Frames(15, 0.1f);
        Assert.True(video.player == null && loot == null);

        var animation = Host.Make<PlayAnimationOnAwake>(p => p.anim.SetBool("isOpening", true));
        // The flag set during setup reads false once the component has been made.
        Assert.False(animation.anim.GetBool("isOpening"));
        ScaleGameObject row = Host.Make<ScaleGameObject>(s =>
        {
            s.GORectTransform.sizeDelta = new Vector2(1, 50);
            for (int i = 0; i < 3; i++) new GameObject().transform.SetParent(s.transform);
        });
        ASDF spawner = Host.Make<ASDF>();
        spawner.EnableObjects();
        Vector3 at = spawner.canvasGO.transform.GetChild(0).localPosition;
        // The first spawned child's local position must lie within x [-180, 150) and y [75, 250).
        Assert.True(at.x >= -180 && at.x < 150 && at.y >= 75 && at.y < 250);

        Shard[] shards = { Load("champions", "New shard 1"), Load("champions", "New shard 5") };
        imageChanger changer = Host.Make<imageChanger>(i => i.shards = shards);
        OpenChest chest = Host.Make<OpenChest>(o => o.champList = new[] { new ChapionList { name = "A", rarity = "Champion" }, new ChapionList { name = "B", rarity = "Skin" } });
        OwnedChampions owned = Host.Make<OwnedChampions>(o => o.openChestScript = chest);
        OpenChest copy = Host.Make<OpenChest>();
        Host.Press("space");
        Host.Frame();
        // With three children, the row's width becomes 480 while its height of 50 is kept.
        Assert.Equal(new Vector2(480, 50), row.GORectTransform.sizeDelta);
        // The first shard's image is renamed, while the second shard ends up in the changer's
        // failed list.
        Assert.Equal("Champion 1", shards[0].image.name);
        Assert.Equal(new[] { shards[1] }, changer.failed);
        // Only A, the Champion-rarity entry, is listed as not owned.
        Assert.Equal(new[] { "A" }, owned.notOwnedChampions.Select(c => c.ChampionName));
        owned.notOwnedChampions[0].isOwned = true;
        UnityEngine.SceneManagement.SceneManager.LoadScene("Main");
        Host.Frame();
        // The scene load destroys the second OpenChest, and the first survives as the single
        // instance.
        Assert.True(copy == null && chest != null && OpenChest.instance == chest);
        // A, marked owned before the load, moves from the not-owned list to the owned list.
        Assert.Equal(new[] { "A" }, owned.ownedChampions.Select(c => c.ChampionName));
        Assert.Empty(owned.notOwnedChampions);
        // No log line may mention an exception anywhere in this sequence.
        Assert.DoesNotContain(Host.Log, l => l.Contains("Exception"));
    }

    [Fact]
    public void J32_BenchmarkSpawnsLabelsOfEitherKind()
    {
        Host.Make<TMPro.Examples.Benchmark03>(b => b.NumberOfNPC = 3);
        var font = new Font { material = new Material() };
        // SpawnType 1 with a font switches to legacy TextMesh labels. The first spawner, left at
        // its default type, makes TextMeshPro labels. All five labels read @.
        Host.Make<TMPro.Examples.Benchmark03>(b => (b.SpawnType, b.NumberOfNPC, b.TheFont) = (1, 2, font));
        Host.Frame();
        Assert.Equal(new[] { "@", "@", "@" }, Host.All<TextMeshPro>().Select(t => t.text));
        TextMesh[] legacy = Host.All<TextMesh>().ToArray();
        Assert.Equal(2, legacy.Length);
        // The legacy labels use the given font and render with that font's material.
        Assert.True(legacy.All(t => t.text == "@" && t.font == font && t.GetComponent<Renderer>().sharedMaterial == font.material));
    }
}
