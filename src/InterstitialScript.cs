/*
 * Loads an interstitial ad at Start and shows it on request if it has finished loading.
 */
using System;
using UnityEngine;
using GoogleMobileAds.Api;

//インタースティシャル広告表示スクリプト
public class InterstitialScript : MonoBehaviour
{
    public string Android_Interstitial;
    public string ios_Interstitial;
    private InterstitialAd _interstitial;
    /// <summary>
    /// Records that the current ad was closed; RequestInterstitial uses it to destroy that ad
    /// before creating a new one.
    /// </summary>
    private bool is_close_interstitial;


    void Awake()
    {
    }
    void Start()
    {
        RequestInterstitial();
    }


    /// <summary>
    /// Each call builds a new ad object, subscribes HandleAdClosed and starts loading. Closing an
    /// ad does not start a reload on its own, so this method must be called again to get another
    /// ad.
    /// </summary>
    public void RequestInterstitial()
    {
        //androidのIDを使う
        string Interstitial_UnitId = Android_Interstitial;
        if (is_close_interstitial)
        {
            _interstitial.Destroy();
        }
        _interstitial = new InterstitialAd(Interstitial_UnitId);
        AdRequest request = new AdRequest.Builder().AddTestDevice("YOUR_TEST_DEVICE_ID").Build();
        _interstitial.OnAdClosed += HandleAdClosed;
        _interstitial.LoadAd(request);
        is_close_interstitial = false;
    }

    //インタースティシャル広告削除
    private void HandleAdClosed(object sender, EventArgs e)
    {
        is_close_interstitial = true;
    }
    
    //インタースティシャル広告表示
    public void Show()
    {
        // If the ad has not loaded yet, nothing is shown and only a log line is written.
        if (_interstitial.IsLoaded())
        {
            _interstitial.Show();
        }
        else
        {
            Debug.Log("Interstitial is not ready yet.");
        }
    }
}
