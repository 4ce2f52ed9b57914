// Stand-ins for the ad plug-ins and the image effects. No ad network is reached from here: ads are
// recorded and answered by these classes.
using System;
using System.Collections.Generic;
using UnityEngine;

namespace UnityEngine.Advertisements
{
    public enum ShowResult { Failed, Skipped, Finished }

    public class ShowOptions
    {
        public Action<ShowResult> resultCallback;
    }

    /// <summary>Rewarded video stand-in: ready once initialized, and every ad reports Result (Finished unless a test picks another).</summary>
    public static class Advertisement
    {
        public static string gameId { get; private set; }
        public static ShowResult Result = ShowResult.Finished;

        public static void Initialize(string appId, bool testMode) { gameId = appId; }
        public static bool IsReady() { return gameId != null; }

        public static void Show(string zoneId, ShowOptions options)
        {
            options?.resultCallback?.Invoke(Result);
        }

        internal static void Reset()
        {
            gameId = null;
            Result = ShowResult.Finished;
        }
    }
}

namespace UnityStandardAssets.ImageEffects
{
    public class Blur : MonoBehaviour { }
    public class Bloom : MonoBehaviour { }
}

/// <summary>Banner and interstitial stand-in: calls are recorded, and every request fails, as there is no ad network here.</summary>
public static class GoogleMobileAdsPlugin
{
    public enum AdSize { Banner }

    public static event Action ReceivedAd;
    public static event Action<string> FailedToReceiveAd;
    public static readonly List<string> Calls = new List<string>();

    public static void CreateInterstitial(string adUnitId) { Calls.Add("CreateInterstitial"); }
    public static void ShowInterstitial() { Calls.Add("ShowInterstitial"); }
    public static void CreateBannerView(string adUnitId, AdSize adSize, bool positionAtTop) { Calls.Add("CreateBannerView"); }
    public static void ShowBannerView() { Calls.Add("ShowBannerView"); }
    public static void RequestInterstitial(bool isTesting) { Request("RequestInterstitial"); }
    public static void RequestBannerAd(bool isTesting) { Request("RequestBannerAd"); }

    static void Request(string call)
    {
        Calls.Add(call);
        FailedToReceiveAd?.Invoke("No ad network here: the request was not sent.");
    }

    internal static void Reset()
    {
        Calls.Clear();
        ReceivedAd = null;
        FailedToReceiveAd = null;
    }
}
