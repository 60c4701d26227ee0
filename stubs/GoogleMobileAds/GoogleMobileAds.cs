// A plain stand-in for the Google Mobile Ads SDK, not the SDK itself: no ad network is reached.
// An ad loads at once unless its ad unit id is empty, and what it would show is printed.
using System;

namespace GoogleMobileAds.Api
{
    public static class MobileAds
    {
        public static void Initialize(string appId)
        {
            Console.WriteLine("Mobile Ads initialized with app id " + appId);
        }
    }

    public class AdRequest
    {
        public class Builder
        {
            public AdRequest Build()
            {
                return new AdRequest();
            }
        }
    }

    public class AdSize
    {
        public static readonly AdSize Banner = new AdSize();
    }

    public enum AdPosition
    {
        Top,
        Bottom
    }

    public class AdFailedToLoadEventArgs : EventArgs
    {
        public string Message { get; set; }
    }

    public class BannerView
    {
        private readonly string adUnitId;
        private readonly AdPosition position;

        public BannerView(string adUnitId, AdSize adSize, AdPosition position)
        {
            this.adUnitId = adUnitId;
            this.position = position;
        }

        public void LoadAd(AdRequest request)
        {
            Console.WriteLine(string.IsNullOrEmpty(adUnitId)
                ? "Banner failed to load: no ad unit id"
                : "Banner shows at the " + position.ToString().ToLower());
        }

        public void Destroy()
        {
            Console.WriteLine("Banner is gone");
        }
    }

    public class InterstitialAd
    {
        private readonly string adUnitId;
        private bool loaded;

        public event EventHandler<EventArgs> OnAdClosed;
        public event EventHandler<AdFailedToLoadEventArgs> OnAdFailedToLoad;

        public InterstitialAd(string adUnitId)
        {
            this.adUnitId = adUnitId;
        }

        public void LoadAd(AdRequest request)
        {
            loaded = !string.IsNullOrEmpty(adUnitId);
            if (!loaded)
            {
                OnAdFailedToLoad?.Invoke(this, new AdFailedToLoadEventArgs { Message = "no ad unit id" });
            }
        }

        public bool IsLoaded()
        {
            return loaded;
        }

        /// <summary>
        /// Shows a loaded ad and uses it up; its user closes it at once.
        /// </summary>
        public void Show()
        {
            if (loaded)
            {
                Console.WriteLine("Interstitial shows");
                loaded = false;
                OnAdClosed?.Invoke(this, EventArgs.Empty);
            }
        }

        public void Destroy()
        {
            loaded = false;
        }
    }
}
