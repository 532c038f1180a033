/*
 * Runs store purchases and restores through the billing client that Boot installs. An unmarked
 * product is cancelled, and MarkPaid makes the next purchase of that product succeed. Click sends
 * OnClick without running a frame, so a test can see Waiting before Host.Frame lets the result
 * arrive. Send runs that frame at once.
 */
using UnityEngine;
using Xunit;
using static Play;

public class StoreTests
{
    static void Click(string name) => GameObject.Find(name).SendMessage("OnClick");

    [Fact]
    public void StoreShowsPricesAndAnUnpaidPurchaseIsCancelled()
    {
        Boot();
        Send("MnStore", "UiStore", "true");
        Assert.Equal("$0.99", Text("BuyMoneyPackPrice"));
        Click("BuyMoneyPack");
        Assert.Equal(Localization.Get("Waiting"), Text("Info"));
        Host.Frame();
        // An unpaid purchase reads Cancelled after one frame and leaves cash at 0.
        Assert.Equal((Localization.Get("Cancelled"), 0), (Text("Info"), player.cash));

        // With the connection flag cleared, the purchase is cancelled at once and Connect is
        // logged a second time. The flag is set again after the next frame.
        MnPurchase.isConnected = false;
        Click("BuyMoneyPack");
        Assert.Equal(Localization.Get("Cancelled"), Text("Info"));
        Assert.Equal(2, Count("Billing: Connect"));
        Host.Frame();
        Assert.True(MnPurchase.isConnected);
    }

    [Fact]
    public void PaidMoneyPackAddsItsRewardOnceAndCountsItUp()
    {
        Boot();
        UM_InAppPurchaseManager.Client.MarkPaid("MoneyPack");
        Singleton<MnStore>.ins.UiStore(true);
        Send("BuyMoneyPack", "OnClick");
        var coinLoop = Singleton<MnGeneralAudio>.ins.coinLoop;
        // The 5000 reward is added at once with the coin loop playing. After 3 s the info reads
        // +$5000 and the loop has stopped.
        Assert.Equal((5000, Localization.Get("MoneyAdded"), true), (player.cash, Text("Header"), coinLoop.isPlaying));
        Host.Wait(3f);
        Assert.Equal(("+$5000", 5000, false), (Text("Info"), player.cash, coinLoop.isPlaying));
    }

    [Fact]
    public void PaidAllVehiclesRunsOnSuccessFiresCheckProductAndUnlocksEveryTruck()
    {
        Boot();
        Send("ButtonUiAllVehicles", "OnClick");
        var check = GameObject.Find("BuyAllVehicles").GetComponent<CheckProduct>();
        int fired = 0;
        check.isPurchased.AddListener(() => fired++);
        UM_InAppPurchaseManager.Client.MarkPaid("AllVehicles");
        Send("BuyAllVehicles", "OnClick");
        Assert.Equal(Localization.Get("AllVehiclesUnlocked"), Text("Info"));
        // The purchase fires CheckProduct once and hides its button. While oneTime is set, Refresh
        // does not fire it again, and after oneTime is cleared the next Refresh does.
        Assert.Equal(1, fired);
        Assert.False(Shown("BuyAllVehicles"));
        Singleton<MnActions>.ins.Refresh();
        Assert.Equal(1, fired);
        check.oneTime = false;
        Singleton<MnActions>.ins.Refresh();
        Assert.Equal(2, fired);

        Load("Garage");
        // In the garage, truck index 2 shows as unlocked after the all-vehicles purchase.
        Singleton<MnGarageUI>.ins.SwapCar(2);
        Assert.True(Shown("Unlocked"));
    }

    [Fact]
    public void RestoreShowsWaitingThenItsResult()
    {
        Boot();
        player.cash = 77;
        Click("ButtonRestore");
        Assert.Equal(Localization.Get("Waiting"), Text("Info"));
        Host.Frame();
        Assert.Equal((Localization.Get("RestoreSuccessful"), "77"), (Text("Info"), Text("TextCash")));

        // A new client with nothing paid makes restore fail. The 77 cash set earlier is still
        // there after a reboot with saves kept.
        UM_InAppPurchaseManager.Client = new UM_InAppPurchaseManager();
        Send("ButtonRestore", "OnClick");
        Assert.Equal(Localization.Get("RestoreFailed"), Text("Info"));
        Boot(keepSaves: true);
        Assert.Equal(77, player.cash);
    }
}
