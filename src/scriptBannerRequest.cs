using UnityEngine;
using GoogleMobileAds.Api;
using UnityEngine.SceneManagement;
using System;
using UnityEngine.UI;


/// <summary>
/// (class) script banner request
/// 
/// Description:
///     This class, script banner request, is responsible for requesting banners when showing and a request for
///     interstitals
/// </summary>
public class scriptBannerRequest : MonoSingleton<scriptBannerRequest>
{

    // banner request
    private BannerView _bannerView;

    // request object
    private AdRequest _request;





    // awake this instance
    void Awake()
    {
        // Registers the singleton so animation events and UI code reach this instance.
        Instance = this;
    }

    void Start()
    {
    }




    /// <summary>
    /// Description:
    ///     This function request the banners and loads and refreshes the banners periodically
    /// </summary>
    public void RequestBanner()
    {
        string adUnitId = "YOUR_BANNER_AD_UNIT_ID";

        // Create a 450x100 banner at the bottom of the screen.
        AdSize adSize = new AdSize(450, 100);
        // The banner is loaded and then hidden at once. It stays out of view until ShowBanner is
        // called.
        _bannerView = new BannerView(adUnitId, adSize, AdPosition.Bottom);

        // Load a banner ad.
        _request = new AdRequest.Builder().Build();
        _bannerView.LoadAd(_request);

        _bannerView.Hide();
    }


    /// <summary>
    /// * Registers these handlers
    ///         HandleOnAdLoadedFailed()
    ///         HandleOnAdClose()
    ///         HandleOnAdLoaded()
    /// 
    /// Description:
    ///     This function request an interstitial ad to play after the car has been instantiated
    /// </summary>
    public void RequestInterstitial()
    {
        // The watch button stays locked until the ad closes or fails to load.
        string adUnitId = "YOUR_INTERSTITIAL_AD_UNIT_ID";

        // lock the button the prohibit multiple clicks
        scriptUI.Instance.GetWatchButton.interactable = false;

        InterstitialAd interstitial = new InterstitialAd(adUnitId);

        // request a videos
        AdRequest request = new AdRequest.Builder().Build();
        interstitial.LoadAd(request);

        // The loaded handler shows the ad as soon as it arrives.
        interstitial.OnAdLoaded += HandleOnAdLoaded;
        interstitial.OnAdFailedToLoad += HandleOnAdLoadedFailed;

        // Closing restores the watch button and may refresh and save service data.
        interstitial.OnAdClosed += HandleOnAdClose;
    }

    /// <summary>
    /// * Called from the interstitial ad framework
    /// 
    /// Description:
    ///     This function calls when the ad has succesfully loaded, it then plays the ad
    ///     
    /// </summary>
    /// <param name="sender">Sends the ad framework in the form of an object</param>
    /// <param name="args">Parameterless part of the EventHandler delegate</param>
    void HandleOnAdLoaded(object sender, EventArgs args)
    {
        // The sender is cast to InterstitialAd, so this handler fits only interstitial events.
        var interstitial = (InterstitialAd)sender;

        interstitial.Show();
    }

    /// <summary>
    /// * Called from the interstitial ad framework
    /// 
    /// Description:
    ///     This function calls when the ad has closed and the the button is interacable with its custom ui
    ///     
    /// </summary>
    /// <param name="sender">Sends the ad framework in the form of an object</param>
    /// <param name="args">Parameterless part of the EventHandler delegate</param>
    void HandleOnAdClose(object sender, EventArgs args)
    {
        scriptUI.Instance.GetWatchButton.interactable = true;

        // *** UPDATE UI HERE IF VEHICLE SCREEN IS ON ***
        if (scriptServiceMenu.Instance.GetSelectedServiceItem != null)
        {
            // Service UI is refreshed and json saved only when a service item is selected.
            // Otherwise only the button unlocks.
            scriptServiceMenu.Instance.GetSelectedServiceItem.GetComponent<scriptServicesSelectedItem>().UpdateCarOilGasInfoUI();
            scriptServiceMenu.Instance.GetSelectedServiceItem.GetComponent<scriptServicesSelectedItem>().UpdateGasOilSyntheticInfo();
            scriptJsonDataHandler.Instance.GetSetSelctedCar.GetComponent<scriptVehicleUpgradedInfo>().UpdateSetvicesUI();

            // Update the json data
            scriptJsonDataHandler.Instance.JsonUpdateCarData();
        }
    }

    /// <summary>
    /// * Called from the interstitial ad framework
    /// 
    /// Description:
    ///     This function just changes the UI as the ad request has failed, the ad request failed probably because there is no internet
    ///     
    /// </summary>
    /// <param name="sender">Sends the ad framework in the form of an object</param>
    /// <param name="args">Parameterless part of the EventHandler delegate</param>
    void HandleOnAdLoadedFailed(object sender, EventArgs args)
    {
        // This failure handler is shared by both requests, so it unlocks both buttons and the
        // background lock whichever request failed.
        scriptUI.Instance.GetBuyButton.interactable = true;
        scriptUI.Instance.GetWatchButton.interactable = true;

        scriptUI.Instance.GetBGLock.enabled = false;
    }






    /// <summary>
    /// Description:
    ///     This function is used to request a video for coins
    /// </summary>
    public void RequestInterstitialForCoins()
    {
        string adUnitId = "YOUR_INTERSTITIAL_AD_UNIT_ID";

        // lock the button the prohibit multiple clicks
        scriptUI.Instance.GetBuyButton.interactable = false;

        // Each call creates a new interstitial with its own handlers.
        InterstitialAd interstitial = new InterstitialAd(adUnitId);

        // request a videos
        AdRequest request = new AdRequest.Builder().Build();
        interstitial.LoadAd(request);

        interstitial.OnAdLoaded += this.HandleOnAdLoadedForCoins;
        interstitial.OnAdFailedToLoad += HandleOnAdLoadedFailed;

        interstitial.OnAdClosed += this.HandleOnAdCloseCoins;
    }


    /// <summary>
    /// * Called from the interstitial ad framework
    /// 
    /// Description:
    ///     This function calls when the ad has succesfully loaded, it then plays the ad
    ///     
    /// </summary>
    /// <param name="sender">Sends the ad framework in the form of an object</param>
    /// <param name="args">Parameterless part of the EventHandler delegate</param>
    void HandleOnAdLoadedForCoins(object sender, EventArgs args)
    {
        var interstitial = (InterstitialAd)sender;

        interstitial.Show();
    }


    /// <summary>
    /// * Called from the interstitial ad framework
    /// 
    /// Description:
    ///     This function calls when the ad has closed and the the button is interacable with its custom ui
    ///     
    /// </summary>
    /// <param name="sender">Sends the ad framework in the form of an object</param>
    /// <param name="args">Parameterless part of the EventHandler delegate</param>
    void HandleOnAdCloseCoins(object sender, EventArgs args)
    {
        // Thirty coins are granted on each close event.
        scriptUI.Instance.GetBuyButton.interactable = true;

        // Give the player 30 coins for watching the ad
        scriptCoinSystem.Instance.IncreaseCoin(30);
    }








    /// <summary>
    /// * Called from the animation events
    /// 
    /// Description:
    ///     This function display the banner at the bottom of the screen
    /// </summary>
    public void ShowBanner()
    {
        // The banner is reloaded with the saved request before showing. RequestBanner must run
        // first, since it sets both _bannerView and _request.
        _bannerView.LoadAd(_request);

        // Show the banner
        _bannerView.Show();
    }


    /// <summary>
    /// * Called from the animation events
    /// 
    /// Description:
    ///     This function returns the banner into place so it's not visible to the player
    /// </summary>
    public void HideBanner()
    {
        // Hide the banner
        _bannerView.Hide();
    }
}
