// Stand-in for the Google Mobile Ads SDK (an ad service, not rebuilt): it shows no ad and only
// records that an interstitial was asked for and shown.
using System;

namespace GoogleMobileAds.Api
{
    public class AdRequest
    {
        public class Builder
        {
            public AdRequest Build() => new AdRequest();
        }
    }

    public class AdFailedToLoadEventArgs : EventArgs
    {
        public string Message { get; set; }
    }

    public class CustomNativeEventArgs : EventArgs { }

    public class InterstitialAd
    {
        /// <summary>Stand-in only: how many interstitials were asked for and shown in this run.</summary>
        public static int requested, shown;
        bool loaded;

        public InterstitialAd(string adUnitId) { }
        public void LoadAd(AdRequest request) { requested++; loaded = true; }
        public bool IsLoaded() => loaded;
        public void Show() { if (loaded) shown++; }
    }
}
