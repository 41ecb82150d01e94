using UnityEngine;
using GoogleMobileAds.Api;

/// <summary>
/// Shows the AdMob banner when its scene starts; GameMenu and GameOver destroy it.
/// </summary>
public class AdsManager : MonoBehaviour
{
    public BannerView bannerView;

    void Start()
    {
        string adUnitId = "YOUR_ADMOB_BANNER_ID";
        bannerView = new BannerView(adUnitId, AdSize.Banner, AdPosition.Bottom);
        bannerView.LoadAd(new AdRequest.Builder().Build());
    }
}
