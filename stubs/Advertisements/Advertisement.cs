// Stand-in for Unity Ads (UnityEngine.Advertisements): every placement is ready, and a shown ad
// finishes at once.
using System;

namespace UnityEngine.Advertisements
{
    public enum ShowResult { Failed, Skipped, Finished }

    public class ShowOptions
    {
        public Action<ShowResult> resultCallback { get; set; }
    }

    public static class Advertisement
    {
        public static void Initialize(string gameId) { }
        public static bool IsReady(string placementId) { return true; }
        public static void Show(string placementId, ShowOptions options)
        {
            Debug.Log("Unity Ads: " + placementId + " shown");
            options.resultCallback(ShowResult.Finished);
        }
    }
}
