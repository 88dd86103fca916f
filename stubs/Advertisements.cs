// Stand-in for Unity Ads (UnityEngine.Advertisements), an ad service: no ad is fetched or played.
// Settings: UNITY_ADS_READY, the placements with an ad ready (all unless set), and UNITY_ADS_RESULT, the
// viewer's result (Finished unless Skipped or Failed; see README.md).
namespace UnityEngine.Advertisements
{
    using System;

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
        private static bool initialized;

        // Unity Ads runs on Android and iPhone alone.
        public static bool isSupported
        {
            get { return Application.platform == RuntimePlatform.Android || Application.platform == RuntimePlatform.IPhonePlayer; }
        }

        public static void Initialize(string gameId)
        {
            Debug.Log("Unity Ads initialized with game id " + gameId);
            initialized = true;
        }

        // A null placement id is the default placement, named "default" in UNITY_ADS_READY.
        public static bool IsReady(string placementId = null)
        {
            string setting = Environment.GetEnvironmentVariable("UNITY_ADS_READY");
            return initialized && (setting == null || Array.IndexOf(setting.Split(','), placementId ?? "default") >= 0);
        }

        public static void Show(string placementId, ShowOptions options)
        {
            Debug.Log("Unity Ads shows placement " + (placementId ?? "(default)"));
            string setting = Environment.GetEnvironmentVariable("UNITY_ADS_RESULT");
            if (!IsReady(placementId))
                setting = "Failed";
            options.resultCallback(string.IsNullOrEmpty(setting) ? ShowResult.Finished : (ShowResult)Enum.Parse(typeof(ShowResult), setting));
        }
    }
}
