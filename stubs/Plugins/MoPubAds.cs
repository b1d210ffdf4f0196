// Stand-in for the ad service's plug-in (not the service): no network; it logs the ads it would
// show. An interstitial shows once for each load, the banner only after initBanner.
using System.Collections.Generic;
using UnityEngine;

public enum MoPubAdPosition { TopLeft }

public static class MoPubAds
{
    public static string _bannerAdUnitId = "banner", _interstitialOnGpEndId = "interstitial-gameplay-end",
        _interstitialOnExit = "interstitial-exit", _interstitialOnSelectionId = "interstitial-selection";

    static readonly HashSet<string> loaded = new HashSet<string>();
    static string banner;
    static MoPubAdPosition bannerPosition;

    public static void loadAd(string adUnitId) => loaded.Add(adUnitId);

    public static void showAd(string adUnitId)
    {
        if (loaded.Remove(adUnitId)) Debug.Log("Ad: interstitial " + adUnitId + " shown");
        else Debug.Log("Ad: interstitial " + adUnitId + " not loaded, not shown");
    }

    public static void initBanner(string adUnitId, MoPubAdPosition position)
    {
        banner = adUnitId;
        bannerPosition = position;
    }

    public static void showBanner()
    {
        if (banner != null) Debug.Log("Ad: banner " + banner + " shown at " + bannerPosition);
    }
}
