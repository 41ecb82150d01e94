// Stand-in for the Chartboost SDK, an ad service (plain stand-in, not rebuilt): ads are log lines. An
// interstitial is there at a location once it was cached there; the SDK caches the next one itself.
using System.Collections.Generic;
using UnityEngine;

namespace ChartboostSDK
{
    public class CBLocation
    {
        public static readonly CBLocation MainMenu = new("MainMenu"), HomeScreen = new("HomeScreen");

        readonly string name;

        CBLocation(string name) => this.name = name;

        public override string ToString() => name;
    }

    public static class Chartboost
    {
        static readonly HashSet<CBLocation> interstitials = new();

        public static void cacheInterstitial(CBLocation location)
        {
            interstitials.Add(location);
            Debug.Log("Chartboost interstitial cached at " + location);
        }

        public static void cacheRewardedVideo(CBLocation location) => Debug.Log("Chartboost rewarded video cached at " + location);

        public static bool hasInterstitial(CBLocation location) => interstitials.Contains(location);

        public static void showInterstitial(CBLocation location) => Debug.Log("Chartboost interstitial shown at " + location);
    }
}
