using GoogleMobileAds.Api;
using System;

namespace GoogleMobileAds.Common
{
    // Ad loader with ad format overrides.
    public interface IAdLoaderClient
    {
        // The event fires when all customized assets for the custom native ad has been loaded.
        event EventHandler<CustomNativeEventArgs> OnCustomNativeTemplateAdLoaded;

        // The event fires when the ad loader fails to load ads.
        event EventHandler<AdFailedToLoadEventArgs> OnAdFailedToLoad;

        /// <summary>
        /// Results arrive through the two events, not a return value, so subscribe before loading.
        /// </summary>
        void LoadAd(AdRequest request);
    }
}
