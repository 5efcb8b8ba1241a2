// Stand-in for the StartApp ad network: each call is logged and no ad network is reached.
using UnityEngine;

namespace StartApp
{
    public static class StartAppWrapper
    {
        public static void init() => Debug.Log("Ads StartApp.init");

        public static void loadAd() => Debug.Log("Ads StartApp.loadAd");

        public static void showAd() => Debug.Log("Ads StartApp.showAd");

        public static void showSplash() => Debug.Log("Ads StartApp.showSplash");
    }
}
