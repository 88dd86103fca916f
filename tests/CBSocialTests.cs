/*
 * Tests the social layer by running the example once per case in its own process, with settings as
 * environment variables and calls such as CBSocial.UnlockAchievement:23 as arguments, then
 * searching the printed output. Calls given in one run share that process, so their effects add
 * up.
 */
using Xunit;

public class CBSocialTests
{
    [Fact]
    public void StartActivatesPlayGamesOnAndroidAndSignsIn()
    {
        Assert.Contains("PlayGamesPlatform activated\nPlayGamesPlatform: local user signed in", Run.Example("UNITY_PLATFORM=Android"));
        // On IPhonePlayer the expected lines come from the Local platform instead of
        // PlayGamesPlatform.
        Assert.Contains("Local: local user signed in", Run.Example("UNITY_PLATFORM=IPhonePlayer"));
    }

    [Fact]
    public void UnlockAchievementReportsAllOfItsAchievement()
    {
        Assert.Contains("YOUR_ACHIEVEMENT_ID_23 progress 100 %", Run.Example("", "CBSocial.UnlockAchievement:23"));
    }

    [Theory]
    [InlineData("IPhonePlayer", "Local: YOUR_ACHIEVEMENT_ID_2 progress 2 %")]
    [InlineData("Android", "PlayGamesPlatform: YOUR_ACHIEVEMENT_ID_2 incremented by 1 step")]
    public void IncrementingAchievementAddsPercentOnIPhoneElseSteps(string platform, string expected)
    {
        // Both increments run in one process: on IPhonePlayer two calls are expected to reach 2 %,
        // while on Android the output names one step per call.
        Assert.Contains(expected, Run.Example("UNITY_PLATFORM=" + platform, "CBSocial.IncrementingAchievement:2", "CBSocial.IncrementingAchievement:2"));
    }

    [Theory]
    [InlineData("UNITY_PLATFORM=Android", "score 42 on YOUR_ANDROID_LEADERBOARD_ID\nReportScore Success")]
    [InlineData("UNITY_PLATFORM=IPhonePlayer", "score 42 on YOUR_IOS_LEADERBOARD_ID\nReportScore Success")]
    [InlineData("SOCIAL_SIGN_IN=refused", "ReportScore failed for some reason")]
    public void PostLeaderboardScoreReportsToThePlatformsBoard(string settings, string expected)
    {
        // The refused case sets no platform and expects the failure message.
        Assert.Contains(expected, Run.Example(settings, "CBSocial.PostLeaderboardScore:42"));
    }

    [Theory]
    [InlineData("IPhonePlayer", "Local leaderboard screen YOUR_IOS_LEADERBOARD_ID: 42")]
    [InlineData("Android", "PlayGamesPlatform leaderboard screen YOUR_ANDROID_LEADERBOARD_ID: 42")]
    public void ShowLeaderboardShowsThePlatformsScreen(string platform, string expected)
    {
        // The score posted first is expected on the leaderboard screen shown next, so the order of
        // the two arguments matters.
        Assert.Contains(expected, Run.Example("UNITY_PLATFORM=" + platform, "CBSocial.PostLeaderboardScore:42", "CBSocial.ShowLeaderboard"));
    }

    [Fact]
    public void ShowAchievementShowsTheAchievementsScreen()
    {
        // Empty settings are expected to use the Local platform, listing the unlocked achievement
        // at 100.
        Assert.Contains("Local achievements screen:\n  YOUR_ACHIEVEMENT_ID_5 100", Run.Example("", "CBSocial.UnlockAchievement:5", "CBSocial.ShowAchievement"));
    }
}
