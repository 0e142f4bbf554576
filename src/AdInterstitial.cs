using UnityEngine;
using GoogleMobileAds.Api;

/// <summary>
/// Asks the ad SDK for an interstitial when the object starts; Health calls ShowInter when the
/// player dies.
/// </summary>
public class AdInterstitial : MonoBehaviour {

    public string adUnitId;
    private InterstitialAd interstitial;

	// Use this for initialization
	void Start () {
        interstitial = new InterstitialAd(adUnitId);
        AdRequest request = new AdRequest.Builder().Build();
        interstitial.LoadAd(request);
	}

    public void ShowInter()
    {
        if (interstitial.IsLoaded())
        {
            interstitial.Show();
        }
    }
}
