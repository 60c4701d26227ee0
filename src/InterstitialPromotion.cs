/*
 * Wraps one interstitial ad for PromotionSpawner. Initialize starts loading it at once and hooks
 * the close and load-failure events, both of which call back the spawner's InterstitialCompleted.
 * The spawner checks IsReady before ShowPromotion, and OnDestroy releases the ad when the
 * component is removed.
 */
using GoogleMobileAds.Api;
using UnityEngine;

public class InterstitialPromotion : MonoBehaviour
{

    private InterstitialAd interstitial;
    public PromotionSpawner promotionSpawner;

    public void Initialize(string adUnitId, PromotionSpawner callerPromotionSpawner)
    {
        promotionSpawner = callerPromotionSpawner;
        interstitial = new InterstitialAd(adUnitId);
        interstitial.OnAdClosed += HandleOnAdClosed;
        interstitial.OnAdFailedToLoad += HandleOnAdFailedToLoad;

        AdRequest adRequest = new AdRequest.Builder().Build();
        interstitial.LoadAd(adRequest);
    }

    public void ShowPromotion()
    {
        interstitial.Show();
    }

    public bool IsReady()
    {
        return interstitial.IsLoaded();
    }

    public void HandleOnAdClosed(object sender, System.EventArgs args)
    {
        promotionSpawner.InterstitialCompleted();
    }

    /// <summary>
    /// A failed load still reports completion, so the spawner hears back even when no ad can show.
    /// </summary>
    public void HandleOnAdFailedToLoad(object sender, AdFailedToLoadEventArgs args)
    {
        promotionSpawner.InterstitialCompleted();
    }

    private void OnDestroy()
    {
        if (interstitial != null)
        {
            interstitial.Destroy();
        }
    }
}
