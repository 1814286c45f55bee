// Stand-in for the ad SDK (the part of Google Mobile Ads not in src/) and for the ads namespace that
// StatsScreen names, not the real SDK: there is no ad network. A load succeeds and raises its loaded
// event; Show plays the ad to its end, raises OnAdRewarded and closes, and the ad is no longer loaded.
using System;

namespace GoogleMobileAds.Api
{
    public class AdRequest
    {
        public class Builder
        {
            public AdRequest Build() => new AdRequest();
        }
    }

    public class AdSize
    {
        public static readonly AdSize SmartBanner = new AdSize();
    }

    public enum AdPosition { Top }

    public class Reward : EventArgs
    {
        public string Type { get; set; }
        public double Amount { get; set; }
    }

    public class AdFailedToLoadEventArgs : EventArgs
    {
        public string Message { get; set; }
    }

    public class CustomNativeEventArgs : EventArgs { }

    public static class MobileAds
    {
        public static void Initialize(string appId) { }
    }

    public class BannerView
    {
        /// <summary>Banners loaded and not destroyed.</summary>
        public static int Live;
        bool loaded, destroyed;

        public BannerView(string adUnitId, AdSize adSize, AdPosition position) { }

        public event EventHandler<EventArgs> OnAdLoaded, OnAdOpening, OnAdClosed, OnAdLeavingApplication;
        public event EventHandler<AdFailedToLoadEventArgs> OnAdFailedToLoad;

        public void LoadAd(AdRequest request)
        {
            if (destroyed) return;
            if (!loaded) Live++;
            loaded = true;
            OnAdLoaded?.Invoke(this, EventArgs.Empty);
        }

        public void Destroy()
        {
            if (loaded && !destroyed) Live--;
            destroyed = true;
        }
    }

    public class RewardBasedVideoAd
    {
        static RewardBasedVideoAd instance;
        bool loaded;

        public static RewardBasedVideoAd Instance => instance ??= new RewardBasedVideoAd();

        public event EventHandler<Reward> OnAdRewarded;

        public void LoadAd(AdRequest request, string adUnitId)
        {
            loaded = true;
        }

        public bool IsLoaded() => loaded;

        public void Show()
        {
            if (!loaded) return;
            loaded = false;
            OnAdRewarded?.Invoke(this, new Reward { Type = "reward", Amount = 1 });
        }

        internal static void Clear() => instance = null;
    }
}

namespace UnityEngine.Advertisements
{
    public static class Advertisement { }
}
