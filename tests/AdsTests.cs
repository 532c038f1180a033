/*
 * Checks the game's interstitial, banner, video and push code through the stub host: each test
 * calls Boot, drives objects by message or button click, and compares Count for the lines each
 * network's stub prints. Host.Frame and Host.Wait advance simulated frames, so Starts, timers and
 * scene loads happen only when a test asks for them.
 */
using System.Globalization;
using UnityEngine;
using Xunit;
using static Play;

public class AdsTests
{
    [Theory]
    [InlineData("cs-CZ", null, "UnityAds: Show interstitial")]
    [InlineData("de-DE", "AudienceNetwork: LoadAd YOUR_PLACEMENT_ID", "AudienceNetwork: Show YOUR_PLACEMENT_ID")]
    [InlineData("en-US", "UM_AdManager: LoadInterstitialAd", "UM_AdManager: ShowInterstitialAd")]
    public void InterstitialsGoToTheNetworkOfTheCountryElseTheDefault(string culture, string load, string show)
    {
        // The stub derives Application.systemLanguage from CurrentUICulture, so each case picks a
        // country through the culture; the finally restores it so later tests on the thread keep
        // theirs.
        var before = CultureInfo.CurrentUICulture;
        CultureInfo.CurrentUICulture = new CultureInfo(culture);
        try
        {
            Boot();
            // One frame runs the pending Start calls before the ad messages are sent.
            Host.Frame();
            Send("MnAdvertisement", "LoadInterstitialAd");
            Send("MnAdvertisement", "ShowInterstitialAd");
            Assert.Equal(1, Count(show));
            Assert.Equal(load == null ? 0 : 1, Count(load));
            // Both networks' load lines must add up to the chosen one's count: for de-DE only
            // AudienceNetwork loads, for en-US only UM_AdManager, for cs-CZ neither.
            Assert.Equal(Count(load), Count("UM_AdManager: LoadInterstitialAd") + Count("AudienceNetwork: LoadAd YOUR_PLACEMENT_ID"));
        }
        finally { CultureInfo.CurrentUICulture = before; }
    }

    [Fact]
    public void UnityAdsShowTheSplashOncePayFinishedVideosAndStayQuietInDebugMode()
    {
        Boot();
        // Three seconds are 48 frames of 1/16 s.
        Host.Wait(3f);
        Assert.Equal(1, Count("UnityAds: Show splash"));
        Send("ButtonWatchVideo", "OnClick");
        Assert.Equal((500, "500"), (player.cash, Text("TextCash")));

        Singleton<MnUnity>.ins.ShowInterstitialAd();
        Assert.True(AudioListener.pause);
        Send("ButtonGarage", "OnClick");
        Assert.False(AudioListener.pause);

        // In debug mode a second video click is expected to leave cash at 500, with the rewarded
        // video shown once in all.
        Singleton<MnDebug>.ins.debugMode = true;
        Send("ButtonWatchVideo", "OnClick");
        Assert.Equal((500, 1), (player.cash, Count("UnityAds: Show rewardedVideo")));
    }

    [Theory]
    [InlineData("MnUltimate", "UM_AdManager: LoadInterstitialAd", "UM_AdManager: ShowInterstitialAd")]
    [InlineData("MnFbAudience", "AudienceNetwork: LoadAd YOUR_PLACEMENT_ID", "AudienceNetwork: Show YOUR_PLACEMENT_ID")]
    public void InterstitialsLoadOneAtATimeAndShowOnlyWhenReady(string network, string load, string show)
    {
        Boot();
        Send(network, "ShowInterstitialAd");
        // The first show comes before any load; then three load calls, the first while no ad
        // fills, are expected to log only two loads and no show.
        UM_AdManager.noFill = AudienceNetwork.InterstitialAd.noFill = true;
        Send(network, "LoadInterstitialAd");
        UM_AdManager.noFill = AudienceNetwork.InterstitialAd.noFill = false;
        GameObject.Find(network).SendMessage("LoadInterstitialAd");
        Send(network, "LoadInterstitialAd");
        Assert.Equal((2, 0), (Count(load), Count(show)));

        Send(network, "ShowInterstitialAd");
        Assert.Equal(1, Count(show));
        Assert.True(AudioListener.pause);
        Send(network, "LoadInterstitialAd");
        Assert.Equal(3, Count(load));
    }

    [Fact]
    public void AnUltimateInstanceStartedAfterTheAdManagerStillShowsInterstitials()
    {
        Boot();
        // Destroy is immediate in the stub, so Find then returns the new object, which gets Awake
        // and OnEnable from AddComponent and Start on the next Host.Frame.
        Object.Destroy(GameObject.Find("MnUltimate"));
        new GameObject("MnUltimate").AddComponent<MnUltimate>();
        Host.Frame();
        Send("MnUltimate", "LoadInterstitialAd");
        Send("MnUltimate", "ShowInterstitialAd");
        Assert.Equal(1, Count("UM_AdManager: ShowInterstitialAd"));
    }

    [Fact]
    public void BannersHideOnTheLoadingScreenAndTheAdmobOneIsCreatedOnce()
    {
        Boot();
        Host.Frame();
        Assert.Equal(1, Count("AudienceNetwork: AdView Show at 1230"));
        Send("ButtonGarage", "OnClick");
        Assert.True(Count("UM_AdManager: HideBanner 1") > 0);
        Assert.True(Count("AudienceNetwork: AdView Dispose") > 0);
        Host.Wait(1f);
        Send("ButtonBack", "OnClick");
        Host.Wait(1f);
        // Two Menus: the banner is created at most once in the whole run, and shown again after that.
        int created = Count("UM_AdManager: CreateAdBanner BANNER LowerCenter");
        Assert.True(created <= 1);
        // Worked case: created 1 leaves one ShowBanner for the second Menu; created 0 needs two.
        Assert.Equal(2 - created, Count("UM_AdManager: ShowBanner 1"));
        Assert.Equal(2, Count("AudienceNetwork: AdView Show at 1230"));
    }

    [Fact]
    public void PushRegistersAtStart()
    {
        Boot();
        Assert.Equal(1, Count("OneSignal: EndInit"));
        Assert.Equal(1, Count("OneSignal: RegisterForPushNotifications"));
    }
}
