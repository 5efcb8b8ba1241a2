// Stand-in for Unity Ads: each call is logged and no ad is ever loaded. A rewarded video's answer is
// the ShowResult named by the environment variable ADS_RESULT, Finished where it is unset.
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
        public static bool isInitialized { get; internal set; }

        public static void Initialize(string gameId)
        {
            isInitialized = true;
            Debug.Log("Ads Advertisement.Initialize " + gameId);
        }

        public static bool IsReady() => false;

        public static void Show() => Debug.Log("Ads Advertisement.Show");

        public static void Show(string placementId, ShowOptions options)
        {
            Debug.Log("Ads Advertisement.Show " + placementId);
            options.resultCallback(Enum.Parse<ShowResult>(Environment.GetEnvironmentVariable("ADS_RESULT") ?? "Finished"));
        }
    }
}
