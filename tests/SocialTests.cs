/*
 * Exercises the free offers, sharing, Facebook login and the game service through the UI. Results
 * are read from player cash, PlayerPrefs flags and lines counted in the captured console log. Post
 * is the text every share is expected to print. Each test starts with Boot, so the counted log and
 * the service singletons start fresh.
 */
using System;
using UnityEngine;
using Xunit;
using static Play;

public class SocialTests
{
    const string Post = "I am playing #TruckSimulator2017, come drive with me: http://truckgame.example/ts";

    [Fact]
    public void FreeOffersPayOnceAndSharingPaysEveryTime()
    {
        Boot();
        Send("ButtonUiFrees", "OnClick");
        Assert.True(Shown("UiFrees"));
        Send("ButtonFreeFacebook", "OnClick");
        // The page opens and the button disables at once, but the 750 reward lands only after half
        // a second, and then in TextCash too.
        Assert.Equal(1, Count("Application.OpenURL fb://page/100000000000000"));
        Assert.False(Singleton<MnFrees>.ins.freeFacebook.enabled);
        Assert.Equal(0, player.cash);
        Host.Wait(0.5f);
        Assert.Equal((750, "750"), (player.cash, Text("TextCash")));

        Send("ButtonFreeTwitter", "OnClick");
        Assert.Equal(1, Count("Share on Twitter: " + Post));
        // Each free offer stores a flag of 1 and disables its button, so it pays only once.
        Assert.Equal((1, 1), (PlayerPrefs.GetInt("FreeFacebook"), PlayerPrefs.GetInt("FreeTwitter")));
        Assert.False(Singleton<MnFrees>.ins.freeTwitter.enabled);
        // Share keeps no such flag. Two shares plus both free rewards total 3750 once the delay
        // has passed.
        Send("ButtonShare", "OnClick");
        Send("ButtonShare", "OnClick");
        Host.Wait(0.5f);
        Assert.Equal(3750, player.cash);
    }

    [Fact]
    public void FacebookLoginSavesTheProfileLogoutClearsItAndFailureChangesNothing()
    {
        Boot();
        Send("ButtonLoginFacebook", "OnClick");
        // Login takes the name from the current OS user, sets fbLog, stores a picture and sets the
        // LoginFacebook flag. Both name and fbLog survive a reboot with saves kept.
        Assert.Equal((Environment.UserName, true, 1), (player.pName, Singleton<MnPlayer>.ins.saveProfile.fbLog, PlayerPrefs.GetInt("LoginFacebook")));
        Assert.NotNull(Singleton<MnPlayer>.ins.saveProfile.picture);
        Boot(keepSaves: true);
        Assert.Equal((Environment.UserName, true), (player.pName, Singleton<MnPlayer>.ins.saveProfile.fbLog));

        Singleton<MnFacebook>.ins.Logout();
        Assert.Equal((false, 0), (Singleton<MnPlayer>.ins.saveProfile.fbLog, PlayerPrefs.GetInt("LoginFacebook")));

        // After a new SPFacebook is swapped in, Login leaves the name, fbLog and the flag
        // untouched.
        SPFacebook.Instance = new SPFacebook();
        player.pName = "Driver";
        Singleton<MnFacebook>.ins.Login();
        Assert.Equal(("Driver", false, 0), (player.pName, Singleton<MnPlayer>.ins.saveProfile.fbLog, PlayerPrefs.GetInt("LoginFacebook")));

        // Called directly, these log the same lines the buttons do, each once in this test.
        Singleton<MnFacebook>.ins.LikePage();
        Singleton<MnFacebook>.ins.Share();
        Assert.Equal(1, Count("Application.OpenURL fb://page/100000000000000"));
        Assert.Equal(1, Count("Share on Facebook: " + Post));
    }

    [Fact]
    public void GameServiceLogsInAfterStartAndTheButtonShowsLeaderboardsOrLogsIn()
    {
        Boot();
        // The service connects only after start: the flag is 0 right after Boot, then 1 with
        // leaderboards loaded half a second later.
        Assert.Equal(0, PlayerPrefs.GetInt("LoginGameService"));
        Host.Wait(0.5f);
        Assert.Equal((1, 1), (PlayerPrefs.GetInt("LoginGameService"), Count("GameService: LoadLeaderBoards")));
        Send("ButtonLeaderboard", "OnClick");
        Assert.Equal(1, Count("GameService: ShowLeaderBoardsUI"));

        // Once Disconnect clears the flag, the button connects again instead of showing the UI.
        // That adds a second Connect line and sets the flag back to 1.
        UM_GameServiceManager.Instance.Disconnect();
        Assert.Equal(0, PlayerPrefs.GetInt("LoginGameService"));
        Send("ButtonLeaderboard", "OnClick");
        Assert.Equal((2, 1), (Count("GameService: Connect"), PlayerPrefs.GetInt("LoginGameService")));
    }
}
