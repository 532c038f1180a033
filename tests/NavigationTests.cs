/*
 * Drives the menu flow end to end through Play's helpers. Each test boots a fresh game, sends
 * OnClick messages to named objects and advances simulated time with Host.Wait. It then checks
 * which objects are shown and what labels read. The cases cover the garage round trip through the
 * loading screen, the mission restart gated on truck fuel, the top bar cash, the popup button
 * modes and the world camera's saved view. Since Boot wipes PlayerPrefs unless keepSaves is set, a
 * later Boot(keepSaves: true) is how a test proves something was stored.
 */
using System.Collections.Generic;
using UnityEngine;
using Xunit;
using static Play;

public class NavigationTests
{
    [Fact]
    public void GarageOpensThroughTheLoadingScreenAndTheTopBarLeadsBack()
    {
        Boot();
        Send("ButtonGarage", "OnClick");
        Assert.True(Shown("UiLoading"));
        // Right after the click the label already reads %20. It reaches %100 only after half a
        // second of simulated time, and the garage replaces the loading screen 0.2 s later.
        Assert.Equal("%20", Text("LoadingLabel"));
        Host.Wait(0.5f);
        Assert.Equal("%100", Text("LoadingLabel"));
        Host.Wait(0.2f);
        Assert.True(Shown("MnGarageUI"));
        Assert.False(Shown("UiLoading"));
        // The top bar swaps buttons, so Back stands in Garage's place while the garage is open.
        Assert.True(Shown("ButtonBack") && !Shown("ButtonGarage"));

        Send("ButtonBack", "OnClick");
        Host.Wait(1f);
        Assert.True(Shown("ButtonAgain") && Shown("ButtonGarage") && !Shown("MnGarageUI"));

        // Loading level index 2 directly and then pressing Menu must also return to the main menu,
        // which the visible Again button shows.
        Singleton<MnLoader>.ins.LoadLevel(2);
        Host.Wait(1f);
        Send("ButtonMenu", "OnClick");
        Host.Wait(1f);
        Assert.True(Shown("ButtonAgain"));

        // With loadAsync off, the load finishes inside LoadLevel, so the camera is checked with no
        // Wait and the loading screen never appears.
        Singleton<MnLoader>.ins.loadAsync = false;
        Singleton<MnLoader>.ins.LoadLevel("World");
        Assert.True(Shown("MnMainCam") && !Shown("UiLoading"));
        // Host.quit records that the loader's Quit asked the application to exit.
        Send("MnLoader", "Quit");
        Assert.True(Host.quit);
    }

    [Fact]
    public void AgainSavesTheMissionAndLoadsWorldOnlyWithAnAbleTruck()
    {
        Boot();
        StMission.id = 4;
        // With zero fuel the truck cannot go, so Again shows the localized CarNotOK text and World
        // is not loaded.
        truck.fuel = 0f;
        Send("ButtonAgain", "OnClick");
        Host.Wait(1f);
        Assert.Equal(Localization.Get("CarNotOK"), Text("Info"));
        Assert.False(Shown("MnMainCam"));

        truck.fuel = 1f;
        Send("ButtonAgain", "OnClick");
        Host.Wait(1f);
        Assert.True(Shown("MnMainCam"));
        // Rebooting over the kept saves shows that mission id 4 was written as nextMission.
        Boot(keepSaves: true);
        Assert.Equal(4, Singleton<MnPlayer>.ins.saveMission.nextMission);
    }

    [Fact]
    public void TopBarCashFollowsEveryRefresh()
    {
        Boot();
        // Setting cash alone leaves the label alone, and only Refresh copies the value into
        // TextCash.
        player.cash = 1234;
        Singleton<MnActions>.ins.Refresh();
        Assert.Equal("1234", Text("TextCash"));
    }

    [Fact]
    public void PopupRunsItsOwnHandlersAndDisableAllRestoresTheDefaults()
    {
        Boot();
        var popup = Singleton<MnPopup>.ins;
        var clicks = new List<string>();
        // A single handler list selects the one-button Ok mode. The header and a 32 by 16 sprite
        // are customized so the later checks can see them reset.
        popup.Show(new List<EventDelegate> { new EventDelegate(() => clicks.Add("ok")) });
        popup.headerLabel.text = "Custom";
        popup.SetSprite(new Sprite { texture = new Texture2D(32, 16) });
        Assert.True(Shown("ButtonOk") && !Shown("ButtonAccept"));
        Send("ButtonOk", "OnClick");

        // Passing two lists selects the Accept and Decline mode and hides Ok.
        popup.Show(new List<EventDelegate> { new EventDelegate(() => clicks.Add("accept")) }, new List<EventDelegate> { new EventDelegate(() => clicks.Add("decline")) });
        Assert.True(!Shown("ButtonOk") && Shown("ButtonAccept") && Shown("ButtonDecline"));
        Send("ButtonDecline", "OnClick");
        Send("ButtonAccept", "OnClick");
        // Each button runs only its own handler, in click order.
        Assert.Equal(new[] { "ok", "decline", "accept" }, clicks);
        // By the end the header text, sprite, width 128 and header color are back at their
        // defaults.
        Assert.Equal("Warning", popup.headerLabel.text);
        Assert.Equal((popup.defaultSprite, 128), (popup.sprite.sprite2D, popup.sprite.width));
        Assert.Equal(popup.headerColor, popup.headerLabel.color);
    }

    [Fact]
    public void WorldCameraRestoresTheSavedViewWrapsAndSavesItsName()
    {
        Boot();
        // The saved view Top maps to point 4 and leaves the mirror camera unparented. NextCam from
        // there wraps to point 0 and saves Outer as the view name.
        player.cam = "Top";
        Load("World");
        var cam = Singleton<MnMainCam>.ins;
        Assert.Equal(cam.points[4], cam.mainCamObject.parent);
        Assert.Null(cam.mirrorCamObject.parent);
        cam.ChangeCam(cam.NextCam());
        Assert.Equal(("Outer", cam.points[0]), (player.cam, cam.mainCamObject.parent));

        // An unknown saved name falls back to point 2 and shows the Cockpit object.
        player.cam = "Nope";
        Load("World");
        cam = Singleton<MnMainCam>.ins;
        Assert.Equal(cam.points[2], cam.mainCamObject.parent);
        Assert.True(Shown("Cockpit"));

        var target = new GameObject("Truck").transform;
        // SetTarget reparents the camera under the target and resets the (5,5,5) local offset to
        // zero.
        cam.transform.localPosition = new Vector3(5, 5, 5);
        cam.SetTarget(target);
        Assert.Equal((target, Vector3.zero), (cam.transform.parent, cam.transform.localPosition));
    }
}
