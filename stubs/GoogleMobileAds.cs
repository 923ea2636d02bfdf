// Stand-in for the Google Mobile Ads plugin (the ad service): plain. Banners are only written to
// the log. An interstitial answers on a later step, never inside the call: LoadAd raises
// OnAdLoaded (or OnAdFailedToLoad, when a test's own call set LoadsFail), and a shown ad closes.
using System;
using UnityEngine;

namespace GoogleMobileAds.Api
{
    public class AdSize
    {
        public AdSize(int width, int height) { }
    }

    public class AdRequest
    {
        public class Builder
        {
            public AdRequest Build() { return new AdRequest(); }
        }
    }

    public class AdFailedToLoadEventArgs : EventArgs { }

    public class BannerView
    {
        readonly string adUnitId;

        /// <param name="position">A value of the plugin's AdPosition, kept in the game's sources.</param>
        public BannerView(string adUnitId, AdSize adSize, Enum position) { this.adUnitId = adUnitId; }

        public void LoadAd(AdRequest request) { Debug.Log("Ads: banner " + adUnitId + " loaded"); }
        public void Show() { Debug.Log("Ads: banner shown"); }
        public void Hide() { Debug.Log("Ads: banner hidden"); }
    }

    public class InterstitialAd
    {
        /// <summary>Only a test's own call sets this; a new scene clears it.</summary>
        public static bool LoadsFail;

        readonly string adUnitId;

        public event EventHandler<EventArgs> OnAdLoaded;
        public event EventHandler<AdFailedToLoadEventArgs> OnAdFailedToLoad;
        public event EventHandler<EventArgs> OnAdClosed;

        public InterstitialAd(string adUnitId) { this.adUnitId = adUnitId; }

        public void LoadAd(AdRequest request)
        {
            EngineHost.Later(() =>
            {
                if (LoadsFail)
                {
                    Debug.Log("Ads: " + adUnitId + " failed to load");
                    if (OnAdFailedToLoad != null) OnAdFailedToLoad(this, new AdFailedToLoadEventArgs());
                }
                else
                {
                    Debug.Log("Ads: " + adUnitId + " loaded");
                    if (OnAdLoaded != null) OnAdLoaded(this, EventArgs.Empty);
                }
            });
        }

        public void Show()
        {
            Debug.Log("Ads: " + adUnitId + " shown");
            EngineHost.Later(() =>
            {
                Debug.Log("Ads: " + adUnitId + " closed");
                if (OnAdClosed != null) OnAdClosed(this, EventArgs.Empty);
            });
        }
    }
}
