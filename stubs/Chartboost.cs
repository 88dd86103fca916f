// Stand-in for the rest of the Chartboost SDK (ChartboostSDK), an ad service: no ad is fetched or shown.
// An ad cached at a location is kept until it is shown, and each step raises its event.
namespace ChartboostSDK
{
    using System;
    using System.Collections.Generic;

    public class CBLocation
    {
        public static readonly CBLocation Default = new CBLocation("Default");

        private string name;

        private CBLocation(string name)
        {
            this.name = name;
        }

        public override string ToString()
        {
            return name;
        }
    }

    public enum CBImpressionError
    {
        NoAdFound
    }

    public static class Chartboost
    {
        // The reward set for a rewarded video on Chartboost's dashboard.
        private const int Reward = 1;

        private static HashSet<string> cached = new HashSet<string>();

        public static event Action<CBLocation, CBImpressionError> didFailToLoadInterstitial;
        public static event Action<CBLocation> didDismissInterstitial;
        public static event Action<CBLocation> didCloseInterstitial;
        public static event Action<CBLocation> didClickInterstitial;
        public static event Action<CBLocation> didCacheInterstitial;
        public static event Func<CBLocation, bool> shouldDisplayInterstitial;
        public static event Action<CBLocation> didDisplayInterstitial;
        public static event Action<CBLocation, CBImpressionError> didFailToLoadMoreApps;
        public static event Action<CBLocation> didDismissMoreApps;
        public static event Action<CBLocation> didCloseMoreApps;
        public static event Action<CBLocation> didClickMoreApps;
        public static event Action<CBLocation> didCacheMoreApps;
        public static event Func<CBLocation, bool> shouldDisplayMoreApps;
        public static event Action<CBLocation> didDisplayMoreApps;
        public static event Action<CBLocation, CBImpressionError> didFailToLoadRewardedVideo;
        public static event Action<CBLocation> didDismissRewardedVideo;
        public static event Action<CBLocation> didCloseRewardedVideo;
        public static event Action<CBLocation> didClickRewardedVideo;
        public static event Action<CBLocation> didCacheRewardedVideo;
        public static event Func<CBLocation, bool> shouldDisplayRewardedVideo;
        public static event Action<CBLocation, int> didCompleteRewardedVideo;
        public static event Action<CBLocation> didDisplayRewardedVideo;
        public static event Action<CBLocation> didCacheInPlay;
        public static event Action<CBLocation, CBImpressionError> didFailToLoadInPlay;
        public static event Action didPauseClickForConfirmation;
        public static event Action<CBLocation> willDisplayVideo;

        private static void Cache(string kind, CBLocation location, Action<CBLocation> didCache)
        {
            // The cache event fires at once, inside this call, while the SDK raises it only after
            // the ad has loaded.
            cached.Add(kind + location);
            didCache?.Invoke(location);
        }

        // Raises the impression's events in order; false when none is kept or the game declines it.
        private static bool Show(string kind, CBLocation location, Action<CBLocation, CBImpressionError> didFailToLoad, Func<CBLocation, bool> shouldDisplay, Action<CBLocation> didDisplay)
        {
            if (!cached.Remove(kind + location))
            {
                didFailToLoad?.Invoke(location, CBImpressionError.NoAdFound);
                return false;
            }
            if (shouldDisplay != null && !shouldDisplay(location))
                return false;
            didDisplay?.Invoke(location);
            return true;
        }

        public static void cacheInterstitial(CBLocation location)
        {
            Cache("Interstitial", location, didCacheInterstitial);
        }

        public static void cacheRewardedVideo(CBLocation location)
        {
            Cache("RewardedVideo", location, didCacheRewardedVideo);
        }

        public static void cacheMoreApps(CBLocation location)
        {
            Cache("MoreApps", location, didCacheMoreApps);
        }

        public static bool hasInterstitial(CBLocation location)
        {
            return cached.Contains("Interstitial" + location);
        }

        public static bool hasRewardedVideo(CBLocation location)
        {
            return cached.Contains("RewardedVideo" + location);
        }

        public static void showInterstitial(CBLocation location)
        {
            if (Show("Interstitial", location, didFailToLoadInterstitial, shouldDisplayInterstitial, didDisplayInterstitial))
            {
                didDismissInterstitial?.Invoke(location);
                didCloseInterstitial?.Invoke(location);
            }
        }

        public static void showRewardedVideo(CBLocation location)
        {
            if (Show("RewardedVideo", location, didFailToLoadRewardedVideo, shouldDisplayRewardedVideo, didDisplayRewardedVideo))
            {
                // Every shown video counts as completed, with no chance to close it early, unlike
                // the SDK, which rewards only a video watched to the end.
                didCompleteRewardedVideo?.Invoke(location, Reward);
                didDismissRewardedVideo?.Invoke(location);
                didCloseRewardedVideo?.Invoke(location);
            }
        }
    }
}
