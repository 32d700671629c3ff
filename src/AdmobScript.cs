/*
 * Makes a bottom banner and an interstitial ad once when the object wakes, loading both at once;
 * they sit in static fields so the static InterstitialShow can reach them, and closing the
 * interstitial sets MasterData.InterstitialClose.
 */
using UnityEngine;
using GoogleMobileAds.Api;

//バナー広告とインタースティシャル広告の管理
public class AdmobScript : MonoBehaviour
{
    public string AndroidBannerUnitId;
    public string Android_Interstitial;
    //クリア画面と死亡画面で出すバナー
    public static BannerView bannerView;
    private static InterstitialAd interstitial;

    /// <summary>
    /// Runs in Awake so the banner exists before GameManagar.Start hides it.
    /// </summary>
    void Awake()
    {
        bannerView = new BannerView(AndroidBannerUnitId, AdSize.Banner, AdPosition.Bottom);
        bannerView.LoadAd(new AdRequest.Builder().Build());
        interstitial = new InterstitialAd(Android_Interstitial);
        interstitial.OnAdClosed += (sender, e) => { MasterData.InterstitialClose = true; };
        interstitial.LoadAd(new AdRequest.Builder().Build());
    }

    //リトライ前の広告。閉じたらInterstitialCloseをオンにする
    public static void InterstitialShow()
    {
        // Awake must have run first: before it the static field is null and this call throws.
        interstitial.Show();
    }
}
