using System;

using GoogleMobileAds.Api;

namespace GoogleMobileAds.Common
{
    // This interface is required to clean up unmanaged BannerView resources.
    // This interface is also used to abstract the unmanaged BannerView
    // from the platform-independent BannerView.
    public interface IBannerClient
    {
        // The event is received when an ad is loaded.
        event EventHandler<EventArgs> OnAdLoaded;

        // The event is received when an ad load fails.
        event EventHandler<AdFailedToLoadEventArgs> OnAdFailedToLoad;

        // The event is received when a full screen modal is opened.
        event EventHandler<EventArgs> OnAdOpening;

        // The event is received when a full screen modal is closed.
        event EventHandler<EventArgs> OnAdClosed;

        // The event is received when a user touch event will launch an
        // application outside the context of the current app or go to the
        // background.
        event EventHandler<EventArgs> OnAdLeavingApplication;

        // Performs banner ad creation operation using BannerView client.
        void CreateBannerView(string adUnitId, AdSize adSize, AdPosition position);

        // Performs banner ad creation operation using BannerView client.
        void CreateBannerView(string adUnitId, AdSize adSize, int x, int y);

        // Performs banner ad loading operation using BannerView client.
        void LoadAd(AdRequest request);

        // Performs banner ad showing operation using BannerView client.
        void ShowBannerView();

        // Performs banner ad hiding operation using BannerView client.
        void HideBannerView();

        // Performs banner ad destroy operation using BannerView client.
        void DestroyBannerView();
    }
}
