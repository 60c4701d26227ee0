/*
 * Manages the ads through components added to and removed from this GameObject. Unless all
 * promotions are disabled, Start initializes the Mobile Ads SDK and adds an InterstitialPromotion
 * that starts loading. DisplayInterstitial records the calling controller, then either shows the
 * loaded ad or removes the component and reports completion right away. Ad close or failure events
 * also reach InterstitialCompleted, which forwards to the controller.
 */
using UnityEngine;
using GoogleMobileAds.Api;
using TwoOfAKindGame;

public class PromotionSpawner : MonoBehaviour
{

    [Tooltip("Is this a paid or adfree app? (no promotions)")]
    public bool allPromotionsDisabled;

    [Tooltip("Is Admob working with test/dummy keys ?")]
    public bool isTestMode;
    public string realInterstitialAdUnitID;
    public string realBannerAdUnitID;
    public string realAppID;

    [HideInInspector]
    public TOKGameController tokGameController;

    void Start()
    {
        string appId = realAppID;
        // Test mode swaps in fixed test ids for the app here and for each ad unit below.
        if (isTestMode)
        {
            appId = "ca-app-pub-3940256099942544~3347511713";
        }

        if (!allPromotionsDisabled)
        {
            MobileAds.Initialize(appId);
            InitializeInterstitial();
        }

    }

    public void DisplayBanner()
    {
        string adUnitId = realBannerAdUnitID;
        
        if (isTestMode)
        {
            adUnitId = "ca-app-pub-3940256099942544/6300978111";
        }

        if (!allPromotionsDisabled)
        {
            BannerPromotion bannerPromotion = gameObject.AddComponent<BannerPromotion>();
            bannerPromotion.Initialize(adUnitId);
        }
    }

    public void HideBanner()
    {
        if (!allPromotionsDisabled)
        {
            // Removing the component runs its OnDestroy, which destroys the banner view.
            Destroy(GetComponent<BannerPromotion>());
        }
    }

    public void InitializeInterstitial()
    {
        string adUnitId = realInterstitialAdUnitID;
        
        //test AdMob ad units:
        if (isTestMode)
        {
            adUnitId = "ca-app-pub-3940256099942544/1033173712";
        }

        if (!allPromotionsDisabled)
        {
            InterstitialPromotion interPromoter = gameObject.AddComponent<InterstitialPromotion>();
            interPromoter.Initialize(adUnitId, this);
        }
    }


    public void DisplayInterstitial(TOKGameController callerTokGameController)
    {
        tokGameController = callerTokGameController;
        
        if (!allPromotionsDisabled)
        {
            InterstitialPromotion interPromoter = gameObject.GetComponent<InterstitialPromotion>();
            
            // Relies on the InterstitialPromotion added by InitializeInterstitial; after
            // HideInterstitial removes it, GetComponent finds none here.
            if (interPromoter.IsReady())
            {
                interPromoter.ShowPromotion();
                print("ad is ready, displaying...");
            }
            else
            {
                print("ad is not ready, closing...");
                // With no ad loaded, the component is removed and completion is reported at once,
                // so the controller goes on without waiting for an ad event.
                HideInterstitial();
                InterstitialCompleted();
            }

        }

    }

    public void InterstitialCompleted()
    {
        print("ad closed by user");
        // Stays null until DisplayInterstitial records a controller, so a load failure during the
        // preload started in Start reaches no controller.
        if (tokGameController != null)
        {
            tokGameController.InterstitialPromotionCompleted();
        }
    }
    public void HideInterstitial()
    {
        if (!allPromotionsDisabled)
        {
            Destroy(GetComponent<InterstitialPromotion>());
        }

    }

}
