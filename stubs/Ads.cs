// Stand-in for the ad services: the ad manager of the Ultimate Mobile plugin (AdMob interstitials and banners),
// Facebook's Audience Network and Unity Ads. No ad is fetched: a load answers on the next frame (loaded, or failed when
// noFill is set), a loaded ad is ready, and a shown one logs one line, plays through and closes on the next frame.
using System;
using UnityEngine;

public enum GADBannerSize { BANNER }

public static class UM_AdManager
{
    public static bool IsInited, noFill;
    public static event Action OnInterstitialLoaded, OnInterstitialLoadFail, OnInterstitialClosed;
    static int banners;

    public static void Init() { Debug.Log("UM_AdManager: Init"); IsInited = true; }

    public static void LoadInterstitialAd()
    {
        Debug.Log("UM_AdManager: LoadInterstitialAd");
        Host.Later(() => (noFill ? OnInterstitialLoadFail : OnInterstitialLoaded)?.Invoke());
    }

    public static void ShowInterstitialAd()
    {
        Debug.Log("UM_AdManager: ShowInterstitialAd");
        Host.Later(() => OnInterstitialClosed?.Invoke());
    }

    public static int CreateAdBanner(TextAnchor anchor, GADBannerSize size)
    {
        Debug.Log("UM_AdManager: CreateAdBanner " + size + " " + anchor);
        return ++banners;
    }

    public static void ShowBanner(int id) => Debug.Log("UM_AdManager: ShowBanner " + id);
    public static void HideBanner(int id) => Debug.Log("UM_AdManager: HideBanner " + id);
}

namespace AudienceNetwork
{
    public enum AdSize { BANNER_HEIGHT_50 }

    public class InterstitialAd
    {
        public static bool noFill;
        public Action InterstitialAdDidLoad, InterstitialAdWillLogImpression, InterstitialAdDidClick, InterstitialAdWillClose;
        public Action<string> InterstitialAdDidFailWithError;
        readonly string placementId;

        public InterstitialAd(string placementId) { this.placementId = placementId; }

        public void Register(GameObject gameObject) { }

        public void LoadAd()
        {
            Debug.Log("AudienceNetwork: LoadAd " + placementId);
            Host.Later(() => { if (noFill) InterstitialAdDidFailWithError("No fill"); else InterstitialAdDidLoad(); });
        }

        public bool Show()
        {
            Debug.Log("AudienceNetwork: Show " + placementId);
            Host.Later(() => { InterstitialAdWillLogImpression(); InterstitialAdWillClose(); });
            return true;
        }

        public void Dispose() => Debug.Log("AudienceNetwork: Dispose " + placementId);
    }

    public class AdView
    {
        public Action AdViewDidLoad;
        readonly string placementId;

        public AdView(string placementId, AdSize size) { this.placementId = placementId; }

        public void Register(GameObject gameObject) { }

        public void LoadAd()
        {
            Debug.Log("AudienceNetwork: AdView LoadAd " + placementId);
            Host.Later(() => AdViewDidLoad());
        }

        public bool Show(double y)
        {
            Debug.Log("AudienceNetwork: AdView Show at " + y);
            return true;
        }

        public void Dispose() => Debug.Log("AudienceNetwork: AdView Dispose");
    }
}

namespace AudienceNetwork.Utility
{
    // The device's screen height in pixels.
    public static class AdUtility
    {
        /// <summary>
        /// Fixed at 1280 in this stub, whereas Audience Network's AdUtility reads the device's real
        /// screen height.
        /// </summary>
        public static double height() => 1280;
    }
}

namespace UnityEngine.Advertisements
{
    public enum ShowResult { Failed, Skipped, Finished }

    public class ShowOptions { public Action<ShowResult> resultCallback; }

    public static class Advertisement
    {
        static bool initialized;

        public static void Initialize(string gameId, bool testMode)
        {
            Debug.Log("UnityAds: Initialize");
            initialized = true;
        }

        /// <summary>
        /// Here any zone counts as ready once initialized; Unity Ads reports the readiness of each
        /// placement.
        /// </summary>
        public static bool IsReady(string zone) => initialized;

        public static void Show(string zone, ShowOptions options = null)
        {
            Debug.Log("UnityAds: Show " + zone);
            Host.Later(() => options?.resultCallback?.Invoke(ShowResult.Finished));
        }
    }
}
