/*
 * Requests a 400 by 100 banner at the bottom of the screen in Start and shows it; DestroyBanner
 * removes it and works only after Start has created it.
 */
using GoogleMobileAds.Api;
using UnityEngine;


public class sc02_showAds_Banner : MonoBehaviour

{
    
    BannerView mainBanner;
    

    void Start()
    {
        RequestBanner();
    }

    void RequestBanner()
    {
        string adUnitId = "ca-app-pub-3940256099942544/6300978111";
        // A custom size, given in density-independent pixels.
        AdSize adSize_Banner = new AdSize(400, 100);
        mainBanner = new BannerView(adUnitId, adSize_Banner, AdPosition.Bottom);
        AdRequest request = new AdRequest.Builder()
        .Build();
        mainBanner.LoadAd(request);

        mainBanner.Show();


    }
    
    public void DestroyBanner()
    {
        mainBanner.Destroy();
    }
}
