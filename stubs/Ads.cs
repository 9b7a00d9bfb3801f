// Stand-ins for the ad services, which are not rebuilt: Unity Ads and the AdMob banner and
// interstitial print which ad was asked for, and a Unity ad always finishes. Audience Network and
// Unity IAP are imported by the scripts but not called: one placeholder type each.
using System;

namespace UnityEngine.Advertisements
{
    public enum ShowResult
    {
        Failed,
        Skipped,
        Finished
    }

    public class ShowOptions
    {
        public Action<ShowResult> resultCallback;
    }

    public static class Advertisement
    {
        public static void Show(ShowOptions options)
        {
            Console.WriteLine("Ad: Unity video");
            options.resultCallback?.Invoke(ShowResult.Finished);
        }
    }
}

namespace GoogleMobileAds.Api
{
    public class BannerView
    {
        public void Show() => Console.WriteLine("Ad: AdMob banner");
    }

    public class InterstitialAd
    {
        public void Show() => Console.WriteLine("Ad: AdMob interstitial");
    }
}

namespace AudienceNetwork
{
    public class AdView
    {
    }
}

namespace UnityEngine.Purchasing
{
    public static class UnityPurchasing
    {
    }
}
