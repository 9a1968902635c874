/*
 * Keeps one persistent instance that preloads a Google Mobile Ads interstitial, shows it on
 * request, and loads a fresh one each time it closes.
 */
using UnityEngine;
using System;
using GoogleMobileAds.Api;

public class AdmobManager : MonoBehaviour
{
    public static AdmobManager Instance { get; private set; }

    InterstitialAd interstitial;
    /// <summary>
    /// The first instance survives scene loads and starts the first load; later copies destroy
    /// their GameObject at once.
    /// </summary>
    void Awake()
    {
        if (Instance == null)
        {
            Instance = this;
            DontDestroyOnLoad(gameObject);

            RequestInterstitial();
        }
        else
        {
            DestroyImmediate(gameObject);
        }
    }

    void Start()
    {
        
    }

    public void RequestInterstitial()
    {
        string adUnitId = "YOUR_ADMOB_INTERSTITIAL_UNIT_ID";
        // Each request replaces the stored interstitial with a new object, which requests the next
        // one when it closes.
        interstitial = new InterstitialAd(adUnitId);
        interstitial.OnAdClosed += delegate (object sender, EventArgs e)
        {
            RequestInterstitial();
        };
        AdRequest request = new AdRequest.Builder().Build();
        interstitial.LoadAd(request);
    }

    public void ShowAds()
    {
        // If the ad has not finished loading, the call does nothing and is not retried.
        if (interstitial.IsLoaded())
        {
            interstitial.Show();
        }
    }

    public void ShowVideoAds()
    {
        
    }

}
