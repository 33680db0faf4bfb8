// Stand-in for the three ad networks' SDKs (AdMob, Unity Ads, Chartboost), ad services that are not
// rebuilt here: starting a network and showing an ad each print one console line naming the network.
using System;

namespace GoogleMobileAds.Api
{
    public static class MobileAds
    {
        public static void Initialize() => Console.WriteLine("AdMob started");
    }

    public class InterstitialAd
    {
        public void Show() => Console.WriteLine("AdMob interstitial");
    }
}

namespace UnityEngine.Advertisements
{
    public static class Advertisement
    {
        public static void Initialize() => Console.WriteLine("Unity Ads started");
        public static void Show() => Console.WriteLine("Unity Ads video");
    }
}

namespace ChartboostSDK
{
    public static class Chartboost
    {
        public static void Initialize() => Console.WriteLine("Chartboost started");
        public static void ShowInterstitial() => Console.WriteLine("Chartboost interstitial");
    }
}
