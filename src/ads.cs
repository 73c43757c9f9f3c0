using UnityEngine;
using GoogleMobileAds.Api;
using System.Collections.Generic;

public class ads : MonoBehaviour
{
    private BannerView bannerView;
    private List<BannerView> bannerViews = new List<BannerView>();
    private InterstitialAd interstitial = null;

    bool reset;

    public void Start()
    {
        reset = true;
    }

    void Update()
    {
        if (Application.internetReachability == NetworkReachability.NotReachable) reset = true;
        else if (reset)
        {
            MobileAds.Initialize(initStatus => { });
            RequestBanner();
            loadInterstitialAd();
            reset = false;
        }
    }

    void OnDestroy()
    {
        foreach (BannerView old in bannerViews) old.Destroy();
    }

    private void RequestBanner()
    {
        #if UNITY_ANDROID
        string adUnitId = "YOUR_BANNER_AD_UNIT_ID_1";
        #elif UNITY_IPHONE
        string adUnitId = "YOUR_BANNER_AD_UNIT_ID_2";
        #else
        string adUnitId = "YOUR_BANNER_AD_UNIT_ID_3";
        #endif

        foreach (BannerView old in bannerViews) old.Destroy();
        bannerViews.Clear();

        bannerView = new BannerView(adUnitId, AdSize.Banner, AdPosition.Bottom);

        AdRequest request1 = new AdRequest();

        bannerView.LoadAd(request1);
        bannerViews.Add(bannerView);

        adUnitId = "YOUR_BANNER_AD_UNIT_ID_2";

        bannerView = new BannerView(adUnitId, AdSize.Banner, AdPosition.Top);

        AdRequest request2 = new AdRequest();

        bannerView.LoadAd(request2);
        bannerViews.Add(bannerView);

        adUnitId = "YOUR_BANNER_AD_UNIT_ID_3";

        bannerView = new BannerView(adUnitId, AdSize.Banner,  AdPosition.TopLeft);

        AdRequest request3 = new AdRequest();


        bannerView.LoadAd(request3);
        bannerViews.Add(bannerView);
    }



    public void loadInterstitialAd()
    {

        string adUnitIdInterstitial;

        #if UNITY_ANDROID
        adUnitIdInterstitial = "YOUR_INTERSTITIAL_AD_UNIT_ID";
        #else
        adUnitIdInterstitial = "YOUR_INTERSTITIAL_AD_UNIT_ID";
        #endif
    // create our request used to load the ad.
    var adRequest = new AdRequest();

        InterstitialAd.Load(adUnitIdInterstitial, adRequest,
          (InterstitialAd ad, LoadAdError loadAdError) =>
          {

            if (loadAdError != null)
            {
              if (interstitial != null)
              {
                interstitial.Destroy();
                interstitial = null;
              }
              return;
            }

            if (ad == null)
            {
              return;
            }

            ad.OnAdFullScreenContentClosed += () =>
            {
                HandleOnAdClosed();
            };
            
            ad.OnAdFullScreenContentFailed += (AdError error) =>
            {
                HandleOnAdClosed();
            };




              interstitial = ad;

          });

    }

    private void HandleOnAdClosed()
        { 
            interstitial.Destroy();
            interstitial = null;
            loadInterstitialAd();
        }

    public void showInterstitialAd()
    {
        if (interstitial != null && interstitial.CanShowAd())
        {
            interstitial.Show();
        }
        else
        {
            Debug.Log("Interstitial Ad not load");
        }
    }
}
