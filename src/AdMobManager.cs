using UnityEngine;
using GoogleMobileAds.Api;

/// <summary>
/// Starts the ads SDK and shows a banner at the bottom of the screen.
/// </summary>
public class AdMobManager : MonoBehaviour
{
    public static bool adMobLoaded;

    private static BannerView bannerView;

    public static void StartMobileAdsSDK()
    {
        string appId = "ca-app-pub-XXXXXXXXXXXXXXXX~XXXXXXXXXX";
        MobileAds.Initialize(appId);
    }

    public static void RequestBanner()
    {
        string adUnitId = "ca-app-pub-XXXXXXXXXXXXXXXX/XXXXXXXXXX";
        bannerView = new BannerView(adUnitId, AdSize.Banner, AdPosition.Bottom);
        AdRequest request = new AdRequest.Builder().Build();
        bannerView.LoadAd(request);
    }

    public static void ShowBanner()
    {
        bannerView.Show();
    }
}
