using UnityEngine;
using GoogleMobileAds.Api;

/// <summary>
/// Requests an interstitial ad and shows it once it has loaded.
/// </summary>
public class MobileAdsInterstetialHandler : MonoBehaviour {

    public string AdUnitId;
    private InterstitialAd interstitial;

    public void ShowInterstitial()
    {
        interstitial = new InterstitialAd(AdUnitId);
        interstitial.LoadAd(new AdRequest());
        if (interstitial.IsLoaded())
        {
            interstitial.Show();
        }
    }
}
