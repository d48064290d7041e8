// Stands in for the ad service (banner and interstitial) and the framework's AdmobHelper. No ad
// is fetched or shown: AdStandIn records what the game asked for, prints each change and keeps
// it in Requests. The interstitial is ready as soon as it is created.
using System;
using System.Collections.Generic;

namespace AEMobile.Android.GameFramework.XNA.Ad.Helpers
{
    public static class AdStandIn
    {
        public static bool BannerVisible { get; private set; }
        public static int BannerY { get; private set; }
        public static List<string> Requests { get; } = new List<string>();
        public static bool InterstitialLoaded { get; private set; }
        public static int InterstitialShown { get; private set; }

        // The game asks for the banner every frame on some screens, so only a change is recorded.
        public static void ShowBanner()
        {
            if (!BannerVisible)
            {
                BannerVisible = true;
                Record("show banner");
            }
        }

        public static void HideBanner()
        {
            if (BannerVisible)
            {
                BannerVisible = false;
                Record("hide banner");
            }
        }

        public static void MoveBanner(int y)
        {
            if (BannerY != y)
            {
                BannerY = y;
                Record("move banner to y=" + y);
            }
        }

        public static void CreateInterstitial()
        {
            InterstitialLoaded = true;
            Record("load interstitial");
        }

        internal static void ShowInterstitial()
        {
            if (InterstitialLoaded)
            {
                InterstitialLoaded = false;
                InterstitialShown++;
                Record("show interstitial");
            }
        }

        static void Record(string request)
        {
            Requests.Add(request);
            Console.WriteLine("[Ads] " + request);
        }
    }

    public static class AdmobHelper
    {
        public static bool IsAdIsReady()
        {
            return AdStandIn.InterstitialLoaded;
        }

        public static void showIsAd()
        {
            AdStandIn.ShowInterstitial();
        }
    }
}
