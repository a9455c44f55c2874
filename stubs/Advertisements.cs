// Stand-in for the Unity Ads service (UnityEngine.Advertisements): logs each ad it shows, and each video is watched to the end.
using System;

namespace UnityEngine.Advertisements
{
    public enum ShowResult { Failed, Skipped, Finished }

    public class ShowOptions
    {
        public Action<ShowResult> resultCallback;
    }

    public static class Advertisement
    {
        public static void Show(string placementId, ShowOptions options)
        {
            Debug.Log("Ad: video " + placementId);
            options.resultCallback(ShowResult.Finished);
        }

        public static class Banner
        {
            public static void Show(string placementId) => Debug.Log("Ad: banner " + placementId);
            public static void Hide() => Debug.Log("Ad: banner hidden");
        }
    }
}
