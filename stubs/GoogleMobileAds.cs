// Stand-in for the AdMob SDK: a load is ready at once, and a shown ad is watched to its end.
using System;

namespace GoogleMobileAds.Api
{
    public static class MobileAds
    {
        /// <summary>
        /// Does nothing here, while the SDK's Initialize starts the SDK.
        /// </summary>
        public static void Initialize(string appId)
        {
        }
    }

    public class AdRequest
    {
        public class Builder
        {
            public AdRequest Build() => new AdRequest();
        }
    }

    public class AdSize
    {
        public static readonly AdSize Banner = new AdSize();
    }

    public enum AdPosition { Bottom }

    public class Ad
    {
        protected string kind, unitId;
        bool loaded, shown;
        public event EventHandler OnAdClosed;

        public void LoadAd(AdRequest request) => loaded = true;
        public bool IsLoaded() => loaded;

        /// <summary>
        /// Only prints, and only for a banner that was shown; the SDK's Destroy removes the ad and
        /// frees it.
        /// </summary>
        public void Destroy()
        {
            if (shown)
            {
                Console.WriteLine("Ad: " + kind + " " + unitId + " removed");
            }
        }

        public void Show()
        {
            Console.WriteLine("Ad: " + kind + " " + unitId + " shows");
            loaded = false;
            shown = kind == "banner";
            if (!shown)
            {
                Watched();
                OnAdClosed?.Invoke(this, EventArgs.Empty);
            }
        }

        protected virtual void Watched()
        {
        }
    }

    public class BannerView : Ad
    {
        public BannerView(string unitId, AdSize size, AdPosition position) => (kind, this.unitId) = ("banner", unitId);
    }

    public class InterstitialAd : Ad
    {
        public InterstitialAd(string unitId) => (kind, this.unitId) = ("interstitial", unitId);
    }

    public class RewardBasedVideoAd : Ad
    {
        public static RewardBasedVideoAd Instance = new RewardBasedVideoAd { kind = "rewarded video" };
        public event EventHandler OnAdRewarded;

        public void LoadAd(AdRequest request, string adUnitId)
        {
            unitId = adUnitId;
            LoadAd(request);
        }

        protected override void Watched() => OnAdRewarded?.Invoke(this, EventArgs.Empty);
    }
}
