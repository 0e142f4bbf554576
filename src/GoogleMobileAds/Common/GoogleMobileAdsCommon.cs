using System;
using System.Collections.Generic;

using GoogleMobileAds.Api;


namespace GoogleMobileAds.Common
{
    // The client interface for Mobile Ads.
    public interface IMobileAdsClient
    {
        // Sets the app's application identifier.
        void Initialize(string appId);

        // Sets the application's volume.
        void SetApplicationVolume(float volume);

        // Sets whether the app's volume is muted.
        void SetApplicationMuted(bool muted);
    }

    // The client interface for the loader for ads.
    public interface IAdLoaderClient
    {
        // Called when an ad failed to load.
        event EventHandler<AdFailedToLoadEventArgs> OnAdFailedToLoad;

        // Called when a custom native ad has loaded.
        event EventHandler<CustomNativeEventArgs> OnCustomNativeTemplateAdLoaded;

        // Requests a new ad.
        void LoadAd(AdRequest request);
    }

    // The client interface for the custom native template object.
    public interface ICustomNativeTemplateClient
    {
        // Returns the template id.
        string GetTemplateId();

        // Returns the image used in the custom native template ad for the provided key.
        byte[] GetImageByteArray(string key);

        // Returns a list of the asset names that have corresponding View objects in
        // the template.
        List<string> GetAvailableAssetNames();

        // Returns the string that should be displayed for the provided key.
        string GetText(string key);

        // Program a click on the underlying template for the provided asset key.
        void PerformClick(string assetName);

        // Records an impression for the underlying native ad.
        void RecordImpression();
    }
}
