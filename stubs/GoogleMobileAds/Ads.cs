// Stand-in for the Google Mobile Ads SDK, written for these scripts (not the SDK's code): no ad
// service is reached. Each call prints what it was asked; an interstitial loads on the next frame,
// or fails where a test asked for it, and stays open after Show until the player's next tap.
using System;
using UnityEngine;

namespace GoogleMobileAds.Api
{
    public static class MobileAds
    {
        public static void Initialize(string appId)
        {
            Player.Print("ads: initialize " + appId);
        }
    }

    public class AdRequest
    {
        public class Builder
        {
            public AdRequest Build()
            {
                return new AdRequest();
            }
        }
    }

    public class AdSize
    {
        public int width;
        public int height;

        public AdSize(int width, int height)
        {
            this.width = width;
            this.height = height;
        }
    }

    public class AdFailedToLoadEventArgs : EventArgs
    {
        public string Message;
    }

    public class CustomNativeEventArgs : EventArgs
    {
    }

    public class InterstitialAd
    {
        /// <summary>
        /// Host side: only a test sets it; the next load then fails.
        /// </summary>
        public static bool failNextLoad;
        /// <summary>
        /// Host side: the ad on screen, which the player's next tap closes.
        /// </summary>
        public static InterstitialAd open;
        string adUnitId;
        bool loaded;

        public event EventHandler<EventArgs> OnAdLoaded;
        public event EventHandler<AdFailedToLoadEventArgs> OnAdFailedToLoad;
        public event EventHandler<EventArgs> OnAdOpening;
        public event EventHandler<EventArgs> OnAdClosed;
        public event EventHandler<EventArgs> OnAdLeavingApplication;

        public InterstitialAd(string adUnitId)
        {
            this.adUnitId = adUnitId;
        }

        public void LoadAd(AdRequest request)
        {
            Player.Print("ads: load interstitial " + adUnitId);
            bool fail = failNextLoad;
            failNextLoad = false;
            Player.Later(() =>
            {
                loaded = !fail;
                if (fail)
                {
                    OnAdFailedToLoad?.Invoke(this, new AdFailedToLoadEventArgs { Message = "no fill" });
                }
                else
                {
                    OnAdLoaded?.Invoke(this, EventArgs.Empty);
                }
            });
        }

        public bool IsLoaded()
        {
            return loaded;
        }

        public void Show()
        {
            if (loaded)
            {
                Player.Print("ads: show interstitial " + adUnitId);
                open = this;
                OnAdOpening?.Invoke(this, EventArgs.Empty);
            }
        }

        /// <summary>
        /// Host side: the player closes the ad.
        /// </summary>
        public void Close()
        {
            Player.Print("ads: close interstitial " + adUnitId);
            open = null;
            OnAdClosed?.Invoke(this, EventArgs.Empty);
        }

        public void Destroy()
        {
            Player.Print("ads: destroy interstitial " + adUnitId);
            loaded = false;
        }
    }

    public class BannerView
    {
        string adUnitId;

        public BannerView(string adUnitId, AdSize adSize, AdPosition position)
        {
            this.adUnitId = adUnitId;
            Player.Print("ads: banner " + adUnitId + " " + adSize.width + " x " + adSize.height + " at " + position);
        }

        public void LoadAd(AdRequest request)
        {
            Player.Print("ads: load banner " + adUnitId);
        }

        public void Show()
        {
            Player.Print("ads: show banner " + adUnitId);
        }

        public void Destroy()
        {
            Player.Print("ads: destroy banner " + adUnitId);
        }
    }
}
