using UnityEngine;
using GoogleMobileAds.Api;
using System;

public class BannerPromotion : MonoBehaviour
{
    private BannerView bannerView;

    public void Initialize(string adUnitId)
    {
        RequestBanner(adUnitId);
    }

    private void RequestBanner(String adUnitId)
    {
        // Create a 320x50 banner at the bottom of the screen.
        bannerView = new BannerView(adUnitId, AdSize.Banner, AdPosition.Bottom);

        // Create an empty ad request.
        AdRequest request = new AdRequest.Builder().Build();

        // Load the banner with the request.
        bannerView.LoadAd(request);
    }

    /// <summary>
    /// Runs when PromotionSpawner.HideBanner destroys this component, and releases the native
    /// banner view.
    /// </summary>
    private void OnDestroy()
    {
        if (bannerView != null)
        {
            bannerView.Destroy();
        }
    }
}
