// Stand-in for the Google Mobile Ads (AdMob) plug-in, an ad service (plain stand-in, not rebuilt): ads are log lines.
using UnityEngine;

namespace GoogleMobileAds.Api
{
    public static class MobileAds
    {
        public static void Initialize(string appId) => Debug.Log("AdMob initialised for " + appId);
    }

    public class AdSize
    {
        public static readonly AdSize Banner = new();
    }

    public enum AdPosition { Bottom }

    public class AdRequest
    {
        public class Builder
        {
            public AdRequest Build() => new();
        }
    }

    public class BannerView
    {
        readonly string adUnitId;

        public BannerView(string adUnitId, AdSize size, AdPosition position) => this.adUnitId = adUnitId;

        public void LoadAd(AdRequest request) => Debug.Log("AdMob banner " + adUnitId + " shown");

        public void Destroy() => Debug.Log("AdMob banner " + adUnitId + " destroyed");
    }
}
