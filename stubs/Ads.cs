// Stand-ins for the ad SDKs the game calls: Unity Ads, AdMob, Heyzap, AppLovin and Chartboost.
// No ad network is reachable here: no ad is ever ready, and a show only logs.
using System;

namespace UnityEngine.Advertisements
{
    public enum ShowResult { Failed, Skipped, Finished }

    public class ShowOptions
    {
        public Action<ShowResult> resultCallback;
    }

    public static class Advertisement
    {
        static ShowResult? loaded;

        /// <summary>
        /// For a test's own call only: makes one video ready, which ends with this result.
        /// </summary>
        public static void LoadForTest(ShowResult result) => loaded = result;

        public static void Initialize(string gameId) => Debug.Log("ad: Advertisement.Initialize " + gameId);
        public static bool IsReady(string placementId = null) => loaded != null;

        /// <summary>
        /// Any placement id is accepted and ignored here, and the result is passed to
        /// resultCallback at once, before Show returns, whereas Unity Ads reports it only when the
        /// player closes the ad.
        /// </summary>
        public static void Show(string placementId = null, ShowOptions options = null)
        {
            Debug.Log("ad: Advertisement.Show " + placementId);
            var result = loaded;
            loaded = null;
            if (result != null) options?.resultCallback?.Invoke(result.Value);
        }
    }
}

namespace admob
{
    public class AdSize
    {
        public static readonly AdSize SmartBanner = new AdSize();
    }

    public static class AdPosition
    {
        public const int TOP_CENTER = 1;
    }

    public class Admob
    {
        static readonly Admob instance = new Admob();
        public static Admob Instance() => instance;

        public void initAdmob(string bannerId, string interstitialId) => UnityEngine.Debug.Log("ad: Admob.initAdmob " + bannerId);
        public void showBannerRelative(AdSize size, int position, int marginY, string instanceName) => UnityEngine.Debug.Log("ad: Admob.showBannerRelative " + instanceName);
        public void loadInterstitial() => UnityEngine.Debug.Log("ad: Admob.loadInterstitial");
        public bool isInterstitialReady() => false;
        public void showInterstitial() => UnityEngine.Debug.Log("ad: Admob.showInterstitial");
        public void removeBanner(string instanceName) => UnityEngine.Debug.Log("ad: Admob.removeBanner " + instanceName);
    }
}

namespace Heyzap
{
    public static class HeyzapAds
    {
        public const int FLAG_NO_OPTIONS = 0;
        public static void Start(string publisherId, int options) => UnityEngine.Debug.Log("ad: HeyzapAds.Start " + publisherId);
    }

    public static class HZInterstitialAd
    {
        public static void fetch(string tag) => UnityEngine.Debug.Log("ad: HZInterstitialAd.fetch " + tag);
        public static bool IsAvailable() => false;
        public static void Show() => UnityEngine.Debug.Log("ad: HZInterstitialAd.Show");
    }
}

namespace ChartboostSDK
{
    public class CBLocation
    {
        public static readonly CBLocation HomeScreen = new CBLocation("Home Screen");
        readonly string name;
        CBLocation(string name) => this.name = name;
        public override string ToString() => name;
    }

    public static class Chartboost
    {
        public static void showInterstitial(CBLocation location) => UnityEngine.Debug.Log("ad: Chartboost.showInterstitial " + location);
    }
}

public static class AppLovin
{
    public static void SetSdkKey(string key) => UnityEngine.Debug.Log("ad: AppLovin.SetSdkKey " + key);
    public static void InitializeSdk() => UnityEngine.Debug.Log("ad: AppLovin.InitializeSdk");
    public static void SetUnityAdListener(string gameObjectName) => UnityEngine.Debug.Log("ad: AppLovin.SetUnityAdListener " + gameObjectName);
    public static void PreloadInterstitial() => UnityEngine.Debug.Log("ad: AppLovin.PreloadInterstitial");
    public static bool HasPreloadedInterstitial() => false;
    public static void ShowInterstitial() => UnityEngine.Debug.Log("ad: AppLovin.ShowInterstitial");
}
