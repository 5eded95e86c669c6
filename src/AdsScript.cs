/*
 * Wraps two ad services behind a static instance set in Awake: an interstitial requested at Start
 * and again after every show attempt, and a video whose display is recorded in
 * RewarededVedioDisplayed.
 */
using UnityEngine;
using UnityEngine.Advertisements;
using GoogleMobileAds.Api;

public class AdsScript : MonoBehaviour {
    public string interstitialID;
    public string unityGameID;
    public bool RewarededVedioDisplayed = false;

    public static AdsScript AdsScriptIns;
    private InterstitialAd interstitial;

    void Awake()
    {
        AdsScriptIns = this;
    }

    void Start()
    {
        Advertisement.Initialize(unityGameID);
        RequestInterstitial();
    }

    void RequestInterstitial()
    {
        interstitial = new InterstitialAd(interstitialID);
        interstitial.LoadAd(new AdRequest.Builder().Build());
    }

    public void _ADInterstitialShow()
    {
        if (interstitial.IsLoaded())
            interstitial.Show();
        // The interstitial is destroyed and re-requested even when it was not loaded, so each call
        // leaves a fresh request pending.
        interstitial.Destroy();
        RequestInterstitial();
    }

    public void _ADUnityShow()
    {
        if (Advertisement.IsReady())
        {
            Advertisement.Show();
            RewarededVedioDisplayed = true;
        }
    }
}
