// Stand-in for Google Mobile Ads (GoogleMobileAds.Api), written for this game: no ad is fetched or drawn; each visible step prints one line.
using System;

namespace GoogleMobileAds.Api
{
    public static class MobileAds
    {
        public static void Initialize(string appId)
        {
            UnityEngine.Host.Output("[ads] mobile ads initialized");
        }
    }

    public class AdRequest
    {
        public class Builder
        {
            public Builder AddTestDevice(string deviceId)
            {
                return this;
            }

            public AdRequest Build()
            {
                return new AdRequest();
            }
        }
    }

    public class AdSize
    {
        public static readonly AdSize Banner = new AdSize();
    }

    public enum AdPosition { Bottom }

    public class BannerView
    {
        public BannerView(string adUnitId, AdSize adSize, AdPosition position) { }

        public void LoadAd(AdRequest request) { }

        public void Show()
        {
            UnityEngine.Host.Output("[ads] banner shown");
        }

        public void Hide()
        {
            UnityEngine.Host.Output("[ads] banner hidden");
        }
    }

    /// <summary>A full-screen ad: LoadAd makes it ready; Show prints a line, then the user "closes" it at once.</summary>
    public class InterstitialAd
    {
        bool loaded;

        public event EventHandler<EventArgs> OnAdClosed;

        public InterstitialAd(string adUnitId) { }

        public void LoadAd(AdRequest request)
        {
            loaded = true;
        }

        public bool IsLoaded()
        {
            return loaded;
        }

        /// <summary>An ad is shown once; an unloaded one shows nothing.</summary>
        public void Show()
        {
            if (!loaded) return;
            loaded = false;
            UnityEngine.Host.Output("[ads] interstitial shown and closed");
            OnAdClosed?.Invoke(this, EventArgs.Empty);
        }

        public void Destroy()
        {
            loaded = false;
        }
    }
}
