// Stand-ins for the ad services the scripts call (the AdMob, StartApp, Heyzap and Unity Ads
// plugins), which can't be reached here. No ad is ready until a test's own call says so; each ad
// shown and each banner removed goes to Engine.Log.
using System.Collections.Generic;
using UnityEngine;

namespace admob
{
    public class Admob
    {
        static readonly Admob instance = new Admob();
        /// <summary>Set by a test to have an interstitial loaded; showing it uses it up.</summary>
        public bool interstitialReady;

        public static Admob Instance() => instance;
        public void removeNativeBanner(string name) { Engine.Log.Add("native banner removed: " + name); }
        public bool isInterstitialReady() => interstitialReady;
        public void showInterstitial() { interstitialReady = false; Engine.Log.Add("ad shown: AdMob interstitial"); }
    }
}

namespace StartApp
{
    public static class StartAppWrapper
    {
        public static void showAd() { Engine.Log.Add("ad shown: StartApp"); }
    }
}

namespace Heyzap
{
    public static class HZInterstitialAd
    {
        /// <summary>Set by a test to have an ad available; showing it uses it up.</summary>
        public static bool available;
        public static bool IsAvailable() => available;
        public static void Show() { available = false; Engine.Log.Add("ad shown: Heyzap interstitial"); }
    }
}

namespace UnityEngine.Advertisements
{
    public static class Advertisement
    {
        /// <summary>Zones that a test has made ready; showing an ad uses its zone's ad up.</summary>
        public static readonly HashSet<string> readyZones = new HashSet<string>();
        public static bool IsReady(string zoneId) => readyZones.Contains(zoneId);
        public static void Show(string zoneId) { readyZones.Remove(zoneId); Engine.Log.Add("ad shown: Unity Ads " + zoneId); }
    }
}

namespace GoogleMobileAds.Api
{
    // Types that the plugin's interfaces in src/GoogleMobileAds/Common name; no member is called.
    public class AdRequest { }
    public class AdSize { }
    public class AdFailedToLoadEventArgs : System.EventArgs { }
    public class CustomNativeEventArgs : System.EventArgs { }
}
