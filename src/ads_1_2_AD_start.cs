/*
 * Shows one interstitial ad a set time into this scene. Start copies timeToShow1 into timeToShow,
 * initializes the Mobile Ads SDK only when globalAdsStatus says it is not yet initialized, then
 * always creates and loads an interstitial and marks the SDK initialized. Update adds frame time
 * until the delay passes, then stops the timer and shows the ad if it has loaded; if not, no
 * second attempt is made. While the ad is open, game time is frozen, and the ad object is released
 * when it closes and when this component is destroyed.
 */
using System;
using GoogleMobileAds.Api;
using UnityEngine;

public class ads_1_2_AD_start : MonoBehaviour
{
    
    public float timeToShow1 = 60f;
    float Timer;
    float timeToShow;
    bool isTimerWorking = true;
    InterstitialAd interstitial;
    
    void Start()
    {
        timeToShow = timeToShow1;

        
        
            if (globalAdsStatus.GetAdApp_Status()==false)
            {
                InitializeAds();
            }
            
            
            
            InitAndLoad_Interstit();
            globalAdsStatus.Set_AdApp_Initialized();
        

    }

    void Update()
    {
        if (isTimerWorking == true)
        {

            CountTime();
        }
    }

    #region Ads

    void InitializeAds()
    {

        #region    MY Initializion
        string appId =
            
            "YOUR_ADMOB_APP_ID";

        MobileAds.Initialize(appId);

        #endregion
    }

    void InitAndLoad_Interstit()
    {
        #region [Loading Interstitial]
        string adUnitId_interstit =
            
            "YOUR_ADMOB_INTERSTITIAL_UNIT_ID_2";
        

        interstitial = new InterstitialAd(adUnitId_interstit);

        AdRequest request = new AdRequest.Builder().Build();
        #pragma warning disable CS0618
        interstitial.LoadAd(request);
        #region listeners
        interstitial.OnAdLoaded += HandleOnAdLoaded;
        interstitial.OnAdFailedToLoad += HandleOnAdFailedToLoad;
        interstitial.OnAdOpening += HandleOnAdOpened;
        interstitial.OnAdClosed += HandleOnAdClosed;
        interstitial.OnAdLeavingApplication += HandleOnAdLeavingApplication;
        #endregion
        #endregion
    }

    void ShowAd()
    {
        if (interstitial.IsLoaded() == true)
        {
            interstitial.Show();
        }
    }

    void CountTime()
    {
        Timer += Time.deltaTime;
        // Counts scaled time from the first Update, e.g. timeToShow 60 fires on the first frame at
        // or past 60 seconds.
        if (Timer >= timeToShow)
        {
            isTimerWorking = false;
            ShowAd();
        }
    }

    public void HandleOnAdLoaded(object sender, EventArgs args)
    {

    }

    public void HandleOnAdFailedToLoad(object sender, AdFailedToLoadEventArgs args)
    {
        // A load failure is reported to the shared status.
        globalAdsStatus.Set_AdApp_InitFail();
    }

    public void HandleOnAdOpened(object sender, EventArgs args)
    {

        // Freezes physics and scaled timers while the ad covers the screen; HandleOnAdClosed sets
        // the scale back to 1.
        Time.timeScale = 0f;
        
        globalAdsStatus.isAdWasShown = true;
        
    }

    public void HandleOnAdClosed(object sender, EventArgs args)
    {
        Time.timeScale = 1f;
        
        interstitial.Destroy();
    }

    public void HandleOnAdLeavingApplication(object sender, EventArgs args)
    {

    }

    // Releases the interstitial when the scene is left, also when the ad was never closed.
    void OnDestroy()
    {
        interstitial.Destroy();
    }

    #endregion
}
