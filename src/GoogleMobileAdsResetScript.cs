/*
 * Initializes the mobile ads SDK at Start, using the Android banner unit ID field.
 */
using UnityEngine;
using GoogleMobileAds.Api;

//初期化
public class GoogleMobileAdsResetScript : MonoBehaviour
{
    public string IosBannerUnitId;
    public string AndroidBannerUnitId;

    void Start()
    {
        //androidのIDを使う
        string MyId = AndroidBannerUnitId;
        MobileAds.Initialize(MyId);
    }
}
