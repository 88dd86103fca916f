/*
 * Checks the partner promotion, the Batch API key chosen per platform and automatic offers by
 * running the example with Android packages, URL schemes, an offers file or a PlayerPrefs file set
 * through the environment, then matching the printed message and item grants.
 */
using System;
using System.IO;
using Xunit;

public class CallBatchTests
{
    /// <summary>
    /// Output expected right after a promotion message: a SendMessage with no receiver, then 1000
    /// currency_burgar and one no_ads_sbm.
    /// </summary>
    private const string Given = "SendMessage SettingEnter has no receiver!\nGiveItem currency_burgar 1000, balance 1000\nGiveItem no_ads_sbm 1, balance 1";

    [Fact]
    public void PartnerPromotionIsGivenOnceInTheCountrysLanguage()
    {
        // The prefs file is made once, so both runs below read the same file.
        string settings = "UNITY_PLATFORM=Android ANDROID_PACKAGES=com.other.app,com.appturbo.appofthenight UNITY_PLAYERPREFS=" + Run.Prefs("CountryName=1");
        Assert.Contains("MessageText: Du hast jetzt die Pro-Version, dank App des Tages\n" + Given, Run.Example(settings));
        // The second run reads what the first left in that file and must grant nothing.
        Assert.DoesNotContain("GiveItem", Run.Example(settings));
    }

    [Theory]
    [InlineData("ANDROID_SCHEMES=appturbo", true)]
    [InlineData("ANDROID_PACKAGES=com.other.app ANDROID_SCHEMES=http", false)]
    public void PartnerPromotionIsFoundByAnAppThatOpensItsAddress(string settings, bool given)
    {
        // A run finding only an http scheme and an unrelated package must not show the promotion.
        Assert.Equal(given, Run.Example("UNITY_PLATFORM=Android " + settings).Contains("MessageText: Premium version offered today thanks to App of the Day\n" + Given));
    }

    [Theory]
    [InlineData("Android", "Batch started with API key YOUR_BATCH_ANDROID_API_KEY")]
    [InlineData("IPhonePlayer", "Batch started with API key YOUR_BATCH_IOS_API_KEY")]
    public void StartStartsBatchWithThePlatformsKey(string platform, string expected)
    {
        Assert.Contains(expected, Run.Example("UNITY_PLATFORM=" + platform));
    }

    [Fact]
    public void AutomaticOffersShowTheirMessageAndGiveTheirItems()
    {
        // offers.json is read from the test assembly's folder.
        string offers = Path.Combine(AppContext.BaseDirectory, "offers.json");
        string output = Run.Example("BATCH_OFFERS=" + offers + " UNITY_PLAYERPREFS=" + Run.Prefs("CountryName=2"));
        Assert.Contains("MessageText: Graças ao App do Dia, a versão Pro\nSendMessage SettingEnter has no receiver!\nGiveItem no_ads_sbm 1, balance 1\nGiveItem currency_burgar 500, balance 500\n", output);
        // In one run both offers grant currency_burgar, so its balance goes from 500 to 1000.
        Assert.Contains("MessageText: 500 burgars for you\nSendMessage SettingEnter has no receiver!\nGiveItem currency_burgar 500, balance 1000\n", output);
    }
}
