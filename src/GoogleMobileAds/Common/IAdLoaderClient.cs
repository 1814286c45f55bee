/*
 * Ad loader contract: LoadAd starts a request, and the result arrives through either the failure
 * event or the custom-native-loaded event.
 */
namespace GoogleMobileAds.Common {
    using System;
    using GoogleMobileAds.Api;

    public interface IAdLoaderClient {
        event EventHandler<AdFailedToLoadEventArgs> OnAdFailedToLoad;

        event EventHandler<CustomNativeEventArgs>
            OnCustomNativeTemplateAdLoaded;

        void LoadAd(AdRequest request);
    }
}
