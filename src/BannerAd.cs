using System;
using UnityEngine;
using GoogleMobileAds;
using GoogleMobileAds.Api;
using UnityEngine.UI;

/// <summary>
/// Persistent singleton that owns the banner view and the rewarded video ad, and grants the in-game
/// reward.
/// </summary>
public class BannerAd : MonoBehaviour
{
    private BannerView bannerView;
    private RewardBasedVideoAd rewardBasedVideo;
    public static BannerAd instance;
    private void Awake()
    {
        // A copy arriving with a newly loaded scene destroys itself, so only the first instance
        // survives scene changes.
        if (instance != null)
        {
            Destroy(gameObject);
        }
        else
        {
            instance = this;
            // Kept across scene loads so the ad objects and the reward subscription survive scene
            // changes.
            DontDestroyOnLoad(gameObject);
        }
    }
    void Start()
    {
        string appId = "ca-app-pub-0000000000000000~0000000000";
        // The SDK is initialised before the rewarded video instance is used or loaded.
        MobileAds.Initialize(appId);
        rewardBasedVideo = RewardBasedVideoAd.Instance;
        // The reward handler is attached once here; adding it again would grant the reward twice
        // for one view.
        rewardBasedVideo.OnAdRewarded += HandleRewardBasedVideoRewarded;
        // Loaded up front so ShowVideoAD can find an ad ready.
        LoadRewardBasedAD();
    }

    private AdRequest CreateAdRequest()
    {
        return new AdRequest.Builder()
            .Build();
    }

    public void RequestBanner()
    {
        string adUnitId = "ca-app-pub-0000000000000000/0000000000";

        // Clean up banner ad before creating a new one.
        if (bannerView != null)
        {
            this.bannerView.Destroy();
        }
        // Create a smart banner at the top of the screen.
        this.bannerView = new BannerView(adUnitId, AdSize.SmartBanner, AdPosition.Top);

        // Called when an ad request has successfully loaded.
        this.bannerView.OnAdLoaded += this.HandleAdLoaded;
        // Called when an ad request failed to load.
        this.bannerView.OnAdFailedToLoad += this.HandleAdFailedToLoad;
        // Called when an ad is clicked.
        this.bannerView.OnAdOpening += this.HandleAdOpened;
        // Called when the user returned from the app after an ad click.
        this.bannerView.OnAdClosed += this.HandleAdClosed;
        // Called when the ad click caused the user to leave the application.
        this.bannerView.OnAdLeavingApplication += this.HandleAdLeftApplication;
        // Create an empty ad request.
        AdRequest request = this.CreateAdRequest();
        // Load the banner with the request.
        this.bannerView.LoadAd(request);
    }

    public void ShowVideoAD()
    {
        // Showing an ad that has not finished loading is refused; the request is only logged.
        if (this.rewardBasedVideo.IsLoaded())
        {
            this.rewardBasedVideo.Show();
        }
        else
        {
            Debug.LogError("Ad not yet loaded");
        }
    }

    public void LoadRewardBasedAD()
    {
        string adUnitId = "ca-app-pub-0000000000000000/0000000000";

        // Create an empty ad request.
        AdRequest request = new AdRequest.Builder().Build();
        // Load the rewarded video with the request.
        this.rewardBasedVideo.LoadAd(request, adUnitId);
    }

    public void HideBanner()
    {
        this.bannerView.Destroy();
    }

    public void HandleRewardBasedVideoRewarded(object sender, Reward args)
    {
        string type = args.Type;
        double amount = args.Amount;
        // Every completed rewarded view adds exactly one chest and one key, whatever type and
        // amount the ad network reports.
        Currency.numberOfChests += 1;
        Currency.numberOfKeys += 1;
    }

    #region Banner callback handlers

    public void HandleAdLoaded(object sender, EventArgs args)
    {
        print("HandleAdLoaded event received");
    }

    public void HandleAdFailedToLoad(object sender, AdFailedToLoadEventArgs args)
    {
        print("HandleFailedToReceiveAd event received with message: " + args.Message);
    }

    public void HandleAdOpened(object sender, EventArgs args)
    {
        print("HandleAdOpened event received");
    }

    public void HandleAdClosed(object sender, EventArgs args)
    {
        print("HandleAdClosed event received");
    }

    public void HandleAdLeftApplication(object sender, EventArgs args)
    {
        print("HandleAdLeftApplication event received");
    }

    #endregion
}
