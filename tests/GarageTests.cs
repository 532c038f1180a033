/*
 * Exercises the garage screen: choosing and buying trucks, the paint, wheel and repair shops, and
 * leaving for a run, each test booted fresh by the Garage helper. Tests call MnGarageUI methods
 * directly or through messages and button clicks, then read the player and truck fields and what
 * the widgets show through Text, Shown and Fill.
 */
using System.Linq;
using UnityEngine;
using Xunit;
using static Play;

public class GarageTests
{
    static MnGarageUI Garage(int cash = 0)
    {
        // The one-second wait below is 16 frames of 1/16 s, run before the singleton is read.
        Boot();
        player.cash = cash;
        Send("ButtonGarage", "OnClick");
        Host.Wait(1f);
        return Singleton<MnGarageUI>.ins;
    }

    /// <summary>
    /// Counts only active objects whose names begin with Truck, so deactivated trucks are left out.
    /// </summary>
    static int Trucks => Host.objects.Count(o => o.name.StartsWith("Truck") && o.activeInHierarchy);

    [Fact]
    public void ShowsOneTruckWithItsPriceStateAndPanels()
    {
        var garage = Garage();
        Assert.True(Shown("TruckCity(Clone)") && Shown("Unlocked") && Shown("ButtonSelect"));
        // The string reaches SwapCar's int parameter through the stub SendMessage's conversion.
        Send("MnGarageUI", "SwapCar", "1");
        Assert.Equal((1, "5000", 5000), (Trucks, Text("PriceLabel"), garage.lastPrice));
        Assert.True(Shown("TruckHauler(Clone)") && !Shown("Unlocked") && !Shown("ButtonSelect"));
        Assert.Equal((0.6f, 0.7f, 1f), (Fill("Speed"), Fill("Power"), Fill("Fuel")));

        player.premium = 2;
        garage.SelectCar(1);
        Assert.True(Shown("Unlocked") && Shown("ButtonSelect"));
        Assert.Equal(1, player.lastCar);
        garage.SelectCar(2);
        Assert.Equal(1, Trucks);
        Assert.False(Shown("Unlocked"));
    }

    [Fact]
    public void BuyingChargesFirstAndTheTruckStaysBought()
    {
        var garage = Garage(4000);
        garage.SwapCar(1);
        garage.BuyButtonClick();
        // Cash 4000 is short of the 5000 price, so nothing changes.
        Assert.Equal((4000, false), (player.cash, truck.owned));

        player.cash = 6000;
        garage.BuyButtonClick();
        // 6000 minus 5000 leaves 1000, also shown on TextCash.
        Assert.Equal((1000, true, "1000"), (player.cash, truck.owned, Text("TextCash")));
        Assert.True(Shown("Unlocked"));
        // Booting again with saves kept expects the bought truck and the cash to be read back.
        Boot(keepSaves: true);
        Assert.True(((SaveAssetBody)Singleton<MnAssets>.ins.dbSaveAssetBody.GetByID(1)).owned);
        Assert.Equal(1000, player.cash);
    }

    [Fact]
    public void PaintShopPreviewsBuysAndSelectsColours()
    {
        var garage = Garage(1000);
        Send("MnGarageUI", "ColorShop");
        Assert.Equal(3, Host.objects.Count(o => o.name == "ColorButton(Clone)" && o.transform.parent.gameObject.name == "ColorGrid"));
        garage.SelectColor(1);
        // Previewing colour 1 paints the model red before it is bought; lastColor stays 0 and
        // Select stays hidden.
        Assert.Equal(new Color(1, 0, 0), garage.builderAll.paints[0]);
        Assert.Equal(("500", 0), (Text("PriceLabel"), truck.lastColor));
        Assert.False(Shown("ButtonSelect"));

        Send("ButtonBuy", "OnClick");
        // 1000 minus 500 leaves 500, and buying also selects colour 1.
        Assert.Equal((500, true, 1), (player.cash, truck.paints[1], truck.lastColor));
        garage.SelectColor(0);
        Assert.True(Shown("ButtonSelect"));
        garage.SelectColor(1);
        Assert.True(Shown("ButtonSelect"));
        Assert.Equal(1, truck.lastColor);
        garage.SelectColor(2);
        garage.SelectWheel(0);
        // Switching to wheels after previewing the unbought colour 2 expects the selected red
        // back.
        Assert.Equal(new Color(1, 0, 0), garage.builderAll.paints[0]);
    }

    [Fact]
    public void WheelShopFitsThePreviewedWheelAndBuysIt()
    {
        var garage = Garage(1000);
        garage.WheelShop();
        garage.SelectWheel(2);
        // The first child of each wheel point is the fitted wheel.
        var fitted = garage.builderAll.wheelPoints.Select(p => p.GetChild(0).gameObject.name);
        Assert.Equal(new[] { "WheelGold(Clone)", "WheelGold(Clone)" }, fitted);
        Assert.Equal(2, Host.objects.Count(o => o.name.StartsWith("WheelGold") && o.activeInHierarchy));
        Assert.Equal(("600", 0), (Text("PriceLabel"), truck.lastWheel));
        Assert.False(Shown("ButtonSelect"));

        garage.BuyButtonClick();
        // 1000 minus the 600 price leaves 400.
        Assert.Equal((400, true, 2), (player.cash, truck.wheels[2], truck.lastWheel));
        garage.SelectWheel(2);
        Assert.True(Shown("ButtonSelect"));
    }

    [Fact]
    public void RefuelAndRepairChargeAndFillTheBars()
    {
        var garage = Garage(500);
        truck.fuel = 0.2f;
        truck.damage = 0.3f;
        garage.RepairShop();
        Send("ButtonFuel", "OnClick");
        // Refuelling costs 200 here: cash goes from 500 to 300 and fuel from 0.2 to 1.
        Assert.Equal((300, 1f, 1f), (player.cash, truck.fuel, Fill("Fuel")));
        garage.RepairButton();
        // 300 is short of the repair price, so damage stays 0.3; with 1000 the repair takes all of
        // it.
        Assert.Equal((300, 0.3f), (player.cash, truck.damage));
        player.cash = 1000;
        garage.RepairButton();
        Assert.Equal((0, 1f), (player.cash, Fill("Health")));
    }

    [Fact]
    public void ChoosingLeavesOnlyWithAnAbleTruckAndShopsShowOneAtATime()
    {
        var garage = Garage();
        garage.RepairShop();
        Assert.True(Shown("RepairButtons") && !Shown("WheelSelect") && !Shown("ColorSelect"));
        garage.ColorShop();
        Assert.True(!Shown("RepairButtons") && !Shown("WheelSelect") && Shown("ColorSelect"));

        // With damage 0 the choice is refused with the CarNotOK popup; with damage 1 the garage
        // closes and the menu's ButtonGarage shows again.
        truck.damage = 0f;
        Send("ButtonSelect", "OnClick");
        Host.Wait(1f);
        Assert.True(Shown("MnGarageUI") && Shown("PopUp"));
        Assert.Equal(Localization.Get("CarNotOK"), Text("Info"));

        truck.damage = 1f;
        garage.SelectButtonClick();
        Host.Wait(1f);
        Assert.True(!Shown("MnGarageUI") && Shown("ButtonGarage"));
    }
}
