/*
 * Shows one interstitial a set time into this scene. Unlike ads_1_2_AD_start, Start initializes
 * the SDK and marks it initialized only when globalAdsStatus says it is not, then creates and
 * loads the interstitial. Update adds scaled frame time until timeToShow is reached, then stops
 * and shows the ad only if loading has finished. The open and close handlers pause and resume game
 * time, a load failure is reported to globalAdsStatus, and the ad is released on close and when
 * this component is destroyed.
 */
using System;
using GoogleMobileAds.Api;
using UnityEngine;

public class sc02_AdsIntersit01 : MonoBehaviour
{
    public float timeToShow1 = 60f;
    float Timer;
    float timeToShow;
    bool isTimerWorking = true;

    
    InterstitialAd interstitial;

    void Start()
    {
        


        timeToShow = timeToShow1;
        if (globalAdsStatus.GetAdApp_Status() == false)
        {
            

            InitializeAds();
            
            globalAdsStatus.Set_AdApp_Initialized();

        }
        // Loaded whatever the status says, so ShowAd always has an interstitial.
        InitAndLoad_Interstit();
        

    }

    void Update()
    {
        if (isTimerWorking == true)
        {
            
            CountTime();
        }
    }

    void InitializeAds()
    {

        #region    MY Initializion
        string appId =
           
            "YOUR_ADMOB_APP_ID";
            

        MobileAds.Initialize(appId);

        #endregion
    }

    void InitAndLoad_Interstit(){
        #region [Loading Interstitial]
        string adUnitId_interstit =
           
            "YOUR_ADMOB_INTERSTITIAL_UNIT_ID_1";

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
        // If the ad has not loaded when the time comes, it is skipped for this scene, since the
        // timer has already stopped.
        if (interstitial.IsLoaded() == true)
        {
            interstitial.Show();
        }
    }

    void CountTime()
    {
        Timer += Time.deltaTime;
        // With timeToShow 60 this fires on the first frame at or past 60 seconds of scaled time.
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
}
