using System.Text.RegularExpressions;
using Xunit;

public class AdManagerTests
{
    [Theory]
    [InlineData("Android", "Unity Ads initialized with game id YOUR_ANDROID_GAME_ID")]
    [InlineData("IPhonePlayer", "Unity Ads initialized with game id YOUR_IOS_GAME_ID")]
    [InlineData("LinuxPlayer", "Platform not supported")]
    public void AwakeStartsUnityAdsForThePlatform(string platform, string expected)
    {
        // Each platform gets its own game id, and a platform other than Android or iPhone starts
        // no Unity Ads at all.
        Assert.Contains(expected, Run.Example("UNITY_PLATFORM=" + platform));
    }

    [Fact]
    public void OnEnableSubscribesTheChartboostHandlers()
    {
        Assert.Contains("didFailToLoadRewardedVideo: NoAdFound at location Default", Run.Example("", "AdManager.ShowVideoAD"));
        // Unity's SendMessage reaches OnDisable and OnEnable too: removed handlers log nothing, and none is added twice.
        Assert.Single(Regex.Matches(Run.Example("", "AdManager.OnDisable", "AdManager.CacheVideoAD", "AdManager.OnEnable", "AdManager.CacheVideoAD"), "didCacheRewardedVideo"));
    }

    [Fact]
    public void ShowUnityVideoShowsTheDefaultPlacementOnlyWhenReady()
    {
        // Only Android is set up to have the default placement ready here, so Linux shows nothing.
        Assert.Contains("Unity Ads shows placement (default)\nFinished", Run.Example("UNITY_PLATFORM=Android", "AdManager.ShowUnityVideo"));
        Assert.DoesNotContain("Unity Ads shows", Run.Example("UNITY_PLATFORM=LinuxPlayer", "AdManager.ShowUnityVideo"));
    }

    [Theory]
    [InlineData("Finished", true)]
    [InlineData("Skipped", false)]
    public void OnlyAFinishedRewardedVideoRevives(string result, bool revived)
    {
        // Its own placement is ready, the default one is not.
        string output = Run.Example("UNITY_PLATFORM=Android UNITY_ADS_READY=rewardedVideo UNITY_ADS_RESULT=" + result, "AdManager.ShowUnityRewardedVideo");
        Assert.Contains("Unity Ads shows placement rewardedVideo\n", output);
        // The revive message goes out only for a finished video, and it logs "no receiver" because
        // no object in the example handles it.
        Assert.Equal(revived, output.Contains("SendMessage VideoRevive has no receiver!"));
    }

    [Fact]
    public void BurgarVideoTakesChartboostWhenCachedElseUnityAds()
    {
        string chartboost = Run.Example("UNITY_PLATFORM=Android", "AdManager.CacheVideoAD", "AdManager.ShowUnityBurgarRewardedVideo");
        // The reward message follows the completion event directly, and with a cached Chartboost
        // video Unity Ads is never asked.
        Assert.Contains("didCompleteRewardedVideo: reward 1 at location Default\nSendMessage VideoBurgar has no receiver!", chartboost);
        Assert.DoesNotContain("Unity Ads shows", chartboost);
        string unity = Run.Example("UNITY_PLATFORM=Android UNITY_ADS_READY=rewardedVideo", "AdManager.ShowUnityBurgarRewardedVideo");
        Assert.Contains("Unity Ads shows placement rewardedVideo\nSendMessage VideoBurgar has no receiver!\nFinished", unity);
    }

    [Fact]
    public void CacheCallsCacheTheirAds()
    {
        // One interstitial cache call also caches the rewarded video and More Apps, in this order.
        Assert.Contains("didCacheRewardedVideo: Default\ndidCacheInterstitial: Default\ndidCacheMoreApps at location: Default", Run.Example("", "AdManager.CacheInterstitialAD"));
        Assert.Contains("didCacheRewardedVideo: Default", Run.Example("", "AdManager.CacheVideoAD"));
    }

    private static int Interstitials(string settings, params string[] messages)
    {
        return Regex.Matches(Run.Example(settings, messages), "didDisplayInterstitial").Count;
    }

    [Theory]
    [InlineData(1, 0)]
    [InlineData(2, 1)]
    [InlineData(8, 1)]
    [InlineData(9, 2)]
    public void InterstitialShowsOnTheSecondAndNinthCall(int calls, int shown)
    {
        // Each show is preceded by a cache, so an ad is always kept, and only the call count
        // decides: 1 call shows none, 2 show one, 8 still one, 9 two.
        string[] messages = new string[calls * 2];
        for (int i = 0; i < calls; i++)
        {
            messages[2 * i] = "AdManager.CacheInterstitialAD";
            messages[2 * i + 1] = "AdManager.ShowInterstitialAD";
        }
        Assert.Equal(shown, Interstitials("", messages));
    }

    [Fact]
    public void InterstitialCountAdvancesWithNoAdAndNoneShowsWhileNoAdsIsOwned()
    {
        // The first show finds no ad but still counts, so the second call, made after caching, is
        // the one that displays.
        Assert.Equal(1, Interstitials("", "AdManager.ShowInterstitialAD", "AdManager.CacheInterstitialAD", "AdManager.ShowInterstitialAD"));
        // The partner promotion gives "no_ads_sbm" at Start.
        Assert.Equal(0, Interstitials("UNITY_PLATFORM=Android ANDROID_PACKAGES=com.appturbo.appofthenight", "AdManager.CacheInterstitialAD", "AdManager.ShowInterstitialAD", "AdManager.ShowInterstitialAD"));
    }

    [Fact]
    public void ShowVideoADShowsTheChartboostRewardedVideo()
    {
        Assert.Contains("shouldDisplayRewardedVideo: Default\ndidDisplayRewardedVideo: Default\ndidCompleteRewardedVideo: reward 1 at location Default\nSendMessage VideoBurgar has no receiver!\ndidDismissRewardedVideo: Default\ndidCloseRewardedVideo: Default", Run.Example("", "AdManager.CacheVideoAD", "AdManager.ShowVideoAD"));
    }

    [Theory]
    [InlineData(2, true)]
    [InlineData(1, false)]
    public void InterstitialClosedOnLevelTwoReloadsIt(int level, bool reloaded)
    {
        // The first show only counts, so the second displays and closes the ad, which reloads
        // level 2 only when level 2 is loaded.
        string output = Run.Example("UNITY_LOADED_LEVEL=" + level, "AdManager.CacheInterstitialAD", "AdManager.ShowInterstitialAD", "AdManager.ShowInterstitialAD");
        Assert.Contains("didCloseInterstitial: Default", output);
        Assert.Equal(reloaded, output.Contains("LoadLevel 2"));
    }
}
