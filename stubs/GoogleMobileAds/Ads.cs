// Stand-in for the Google Mobile Ads plugin, not the plugin itself: it serves no ads, answers at
// once, fails interstitial loads while offline and counts banners up and ads loaded and shown.
using System;
using UnityEngine;

namespace GoogleMobileAds.Api
{
    public class InitializationStatus
    {
    }

    public static class MobileAds
    {
        /// <summary>
        /// Calls back at once, inside the call; the plugin calls back only once initialisation
        /// completes.
        /// </summary>
        public static void Initialize(Action<InitializationStatus> done) => done(new InitializationStatus());
    }

    public class AdSize
    {
        public static readonly AdSize Banner = new AdSize();
    }

    public enum AdPosition
    {
        Top,
        Bottom,
        TopLeft
    }

    public class AdRequest
    {
    }

    public class AdError
    {
    }

    public class LoadAdError : AdError
    {
    }

    public class BannerView
    {
        public static int loaded;

        public BannerView(string adUnitId, AdSize size, AdPosition position)
        {
        }

        public void LoadAd(AdRequest request) => loaded++;

        public void Destroy() => loaded--;
    }

    public class InterstitialAd
    {
        public static int loaded, shown;
        bool showable = true;

        public event Action OnAdFullScreenContentClosed;
#pragma warning disable CS0067 // never fails here
        public event Action<AdError> OnAdFullScreenContentFailed;
#pragma warning restore CS0067

        public static void Load(string adUnitId, AdRequest request, Action<InterstitialAd, LoadAdError> done)
        {
            if (Application.internetReachability == NetworkReachability.NotReachable)
            {
                done(null, new LoadAdError());
                return;
            }
            loaded++;
            done(new InterstitialAd(), null);
        }

        public bool CanShowAd() => showable;

        public void Show()
        {
            showable = false;
            shown++;
            // Closes at once inside Show; with the plugin this comes when the user closes the ad.
            OnAdFullScreenContentClosed?.Invoke();
        }

        public void Destroy() => showable = false;
    }
}
