// Stand-in for the admob plugin (namespace admob), an ad service that is not rebuilt: no ad is
// served. Each call logs what it would show or remove; the banners showing are kept.
using System.Collections.Generic;
using UnityEngine;

namespace admob
{
    public class AdSize
    {
        public AdSize(int width, int height) { }
    }

    public static class AdPosition
    {
        public const int TOP_CENTER = 1, TOP_LEFT = 2, TOP_RIGHT = 3, BOTTOM_LEFT = 5;
    }

    public class Admob
    {
        static Admob instance;
        public bool bannerShown;
        public List<string> nativeBanners = new List<string>();

        public static Admob Instance() => instance ??= new Admob();

        public void showBannerRelative(AdSize size, int position, int marginY, string adUnitId)
        {
            bannerShown = true;
            Debug.Log("admob: banner shown");
        }

        public void removeBanner()
        {
            bannerShown = false;
            Debug.Log("admob: banner removed");
        }

        public void showNativeBannerRelative(AdSize size, int position, int marginY, string adUnitId, string name)
        {
            if (!nativeBanners.Contains(name)) nativeBanners.Add(name);
            Debug.Log("admob: native banner " + name + " shown");
        }

        public void removeNativeBanner(string name)
        {
            nativeBanners.Remove(name);
            Debug.Log("admob: native banner " + name + " removed");
        }

        public void showInterstitial(string adUnitId) => Debug.Log("admob: interstitial shown");
    }
}
