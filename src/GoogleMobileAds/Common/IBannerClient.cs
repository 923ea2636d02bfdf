using System;
using GoogleMobileAds.Api;

namespace GoogleMobileAds.Common
{
    /// <summary>
    /// Hide only takes a banner out of view; DestroyBannerView is the member that removes it.
    /// </summary>
    internal interface IBannerClient
    {
        // Can't declare events with full property syntax, just subscribe/unsubscribe methods.
        event EventHandler<EventArgs> OnAdLoaded;

        /// <summary>
        /// Only the failure event carries its own args type; the others pass plain EventArgs.
        /// </summary>
        event EventHandler<AdFailedToLoadEventArgs> OnAdFailedToLoad;
        
        event EventHandler<EventArgs> OnAdOpening;
        
        event EventHandler<EventArgs> OnAdClosed;
        
        event EventHandler<EventArgs> OnAdLeavingApplication;

        // Creates a BannerView.
        void CreateBannerView(string adUnitId, AdSize adSize, AdPosition position);

        // Loads an ad.
        void LoadAd(AdRequest request);

        // Displays the BannerView.
        void ShowBannerView();

        // Hides a BannerView.
        void HideBannerView();

        // Removes a BannerView.
        void DestroyBannerView();
    }
}
