using System;

namespace GoogleMobileAds.Common
{
    // This interface is required to clean up unmanaged AdLoader resources.
    // This interface is also used to abstract the unmanaged AdLoader from the
    // platform-independent AdLoader.
    public interface IAdLoaderClient
    {
        // The event is received when a custom native ad is loaded.
        event EventHandler<GoogleMobileAds.Api.CustomNativeEventArgs> OnCustomNativeTemplateAdLoaded;

        // The event is received when an ad load fails for the AdLoader.
        event EventHandler<GoogleMobileAds.Api.AdFailedToLoadEventArgs> OnAdFailedToLoad;

        // Performs ad loading operation using the AdLoader client.
        void LoadAd(GoogleMobileAds.Api.AdRequest request);
    }
}
