// The start: builds the game's scenes as the Unity editor would have, loads Menu, then reads typed commands:
//   <object> <message> [value]   SendMessage to that GameObject (ButtonGarage OnClick, MnGarageUI SwapCar 1)
//   wait <seconds>               runs frames
//   screen                       prints each active object, with a label's text and a sprite's fill
// Every line is followed by one frame. PlayerPrefs live in PlayerPrefs.txt in the working folder.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.EventSystems;
using UnityEngine.SceneManagement;

/// <summary>
/// Managers and the inactive Prefabs root are marked DontDestroyOnLoad; objects made by the scene
/// builders are not.
/// </summary>
public static class Game
{
    /// <summary>
    /// Inactive root that holds the asset and button templates, so none of them runs as a live
    /// object and screen skips them.
    /// </summary>
    static GameObject prefabs;
    static WheelButton wheelButton;
    static ColorButton colorButton;

    static void Main()
    {
        PlayerPrefs.Open("PlayerPrefs.txt");
        Boot();
        // Ends at end of input or when Host.quit is set; a blank line still runs one frame.
        for (string line; !Host.quit && (line = Console.ReadLine()) != null;)
        {
            // A command that throws is reported and skips its frame; the loop goes on with the
            // next line.
            try
            {
                Command(line.Split(' ', StringSplitOptions.RemoveEmptyEntries));
                Host.Frame();
            }
            catch (Exception e) { Console.WriteLine(e.GetType().Name + ": " + e.Message); }
        }
    }

    static void Command(string[] words)
    {
        if (words.Length == 0) return;
        // Invariant culture, so "0.5" parses the same on any locale; a missing value throws and
        // Main reports it.
        if (words[0] == "wait") { Host.Wait(float.Parse(words[1], CultureInfo.InvariantCulture)); return; }
        // Starts from each root object; Print stops at any inactive object and hides its whole
        // subtree.
        if (words[0] == "screen") { foreach (var go in Host.objects.Where(o => !o.transform.parent).ToArray()) Print(go.transform, ""); return; }
        // Find sees only active objects, so a child of a hidden panel cannot be addressed until
        // the panel is shown.
        var target = GameObject.Find(words[0]);
        if (!target || words.Length < 2) Console.WriteLine("No active object named " + words[0] + ", or no message");
        // As with a click, an offer whose collider is off takes none.
        else if (words[1] == "OnClick" && target.GetComponent<Collider>() is Collider c && !c.enabled) Console.WriteLine(words[0] + " is not clickable");
        else target.SendMessage(words[1], words.Length > 2 ? words[2] : null);
    }

    static void Print(Transform t, string indent)
    {
        if (!t.gameObject.activeSelf) return;
        var label = t.gameObject.GetComponent<UILabel>();
        var sprite = t.gameObject.GetComponent<UISprite>();
        Console.WriteLine(indent + t.gameObject.name + (label ? " \"" + label.text + "\"" : "") + (sprite ? " fill " + sprite.fillAmount : ""));
        for (int i = 0; i < t.childCount; i++) Print(t.GetChild(i), indent + "  ");
    }

    // Builds the persistent managers and the scenes, loads Menu and runs its first frame.
    public static void Boot()
    {
        Host.Reset();
        // These ids must match the ids given to Product below.
        UM_InAppPurchaseManager.products = new List<UM_InAppProduct>
        {
            new UM_InAppProduct { id = "MoneyPack", LocalizedPrice = "$0.99" },
            new UM_InAppProduct { id = "AllVehicles", LocalizedPrice = "$4.99" },
        };
        SceneManager.Add("Menu", Menu);
        SceneManager.Add("Garage", Garage);
        SceneManager.Add("World", World);
        Host.Build(Managers);
        SceneManager.LoadScene("Menu");
        // The first frame runs here so Menu is set up before the first command is read.
        Host.Frame();
    }

    static GameObject Node(string name, Component parent)
    {
        var go = new GameObject(name);
        // A null parent leaves the object at the root.
        if (parent) go.transform.SetParent(parent.transform);
        return go;
    }

    static T New<T>(string name, Component parent = null) where T : Component, new() => Node(name, parent).AddComponent<T>();

    static T Manager<T>() where T : Component, new()
    {
        // Named after its type, so commands can address it by that name, e.g. MnPopup.
        var manager = New<T>(typeof(T).Name);
        // Kept across scene loads, unlike the objects the scene builders create.
        UnityEngine.Object.DontDestroyOnLoad(manager.gameObject);
        return manager;
    }

    static T Asset<T>(byte id, string name) where T : AssetMain, new()
    {
        // Parented under the inactive Prefabs root, so prefabs must exist before any asset is
        // made.
        var asset = New<T>(name, prefabs.transform);
        // The id must equal the asset's index in its bank, because DbAssets.GetByID indexes the
        // array by id.
        asset.id = id;
        asset.assetName = name;
        return asset;
    }

    static AssetBody Truck(byte id, string name, int price, int tier, params float[] powers)
    {
        var truck = Asset<AssetBody>(id, name);
        truck.price = price;
        truck.tier = tier;
        // PowersPanel reads one value per bar. With two bars, TruckCity's 0.4 and 0.5 become the
        // Speed and Power fills; extra values are ignored and missing ones show 0.
        truck.powers = powers;
        // BuilderAll places a wheel model on each of these two points.
        truck.gameObject.AddComponent<BuilderAll>().wheelPoints = new[] { Node("WheelPointFront", truck).transform, Node("WheelPointBack", truck).transform };
        truck.gameObject.AddComponent<EffectsBody>();
        return truck;
    }

    static AssetColor Paint(byte id, string name, int price, Color color)
    {
        var paint = Asset<AssetColor>(id, name);
        paint.price = price;
        paint.color = color;
        return paint;
    }

    static AssetWheel Wheel(byte id, string name, int price)
    {
        var wheel = Asset<AssetWheel>(id, name);
        wheel.price = price;
        // For example, WheelGold gets IconWheelGold.
        wheel.spriteName = "Icon" + name;
        return wheel;
    }

    static UIEventTrigger Button(string name, Component parent, EventDelegate.Callback onClick)
    {
        var button = New<UIEventTrigger>(name, parent);
        button.onClick.Add(new EventDelegate(onClick));
        return button;
    }

    static PurchaseButton Product(string name, GameObject panel, string id, int reward)
    {
        var product = New<PurchaseButton>(name, panel.transform);
        product.id = id;
        product.reward = reward;
        product.priceLabel = New<UILabel>(name + "Price", product);
        // The ok action hides the popup; a successful purchase refreshes MnActions.
        product.okButton = new List<EventDelegate> { new EventDelegate(() => Singleton<MnPopup>.ins.popUpMenu.SetActive(false)) };
        product.onSuccess = new List<EventDelegate> { new EventDelegate(() => Singleton<MnActions>.ins.Refresh()) };
        product.gameObject.AddComponent<UIEventTrigger>().onClick.Add(new EventDelegate(product.TryPurchase));
        return product;
    }

    static void Managers()
    {
        Manager<MnDebug>();
        Manager<MnActions>();
        Manager<MnPlayer>();
        // Created and deactivated before the banks, because Asset parents every entry under it.
        prefabs = new GameObject("Prefabs");
        prefabs.SetActive(false);
        UnityEngine.Object.DontDestroyOnLoad(prefabs);
        var assets = Manager<MnAssets>();
        // Each id equals its index in the array: 0, 1, 2.
        assets.dbBody = new DbAssets { assets = new AssetMain[] { Truck(0, "TruckCity", 0, 0, 0.4f, 0.5f), Truck(1, "TruckHauler", 5000, 1, 0.6f, 0.7f), Truck(2, "TruckHeavy", 12000, 2, 0.8f, 1f) } };
        assets.dbColor = new DbAssets { assets = new AssetMain[] { Paint(0, "White", 0, new Color(1, 1, 1)), Paint(1, "Red", 500, new Color(1, 0, 0)), Paint(2, "Blue", 800, new Color(0, 0, 1)) } };
        assets.dbWheel = new DbAssets { assets = new AssetMain[] { Wheel(0, "WheelSteel", 0), Wheel(1, "WheelChrome", 300), Wheel(2, "WheelGold", 600) } };
        // Templates for the garage grids, kept under Prefabs and handed to the Garage scene
        // through these fields.
        wheelButton = New<WheelButton>("WheelButton", prefabs.transform);
        wheelButton.sprite = wheelButton.gameObject.AddComponent<UISprite>();
        wheelButton.priceObj = Node("Price", wheelButton);
        wheelButton.priceLabel = wheelButton.priceObj.AddComponent<UILabel>();
        colorButton = New<ColorButton>("ColorButton", prefabs.transform);
        colorButton.sprite = colorButton.gameObject.AddComponent<UISprite>();
        colorButton.priceObj = Node("Price", colorButton);
        colorButton.priceLabel = colorButton.priceObj.AddComponent<UILabel>();

        var loader = Manager<MnLoader>();
        loader.uiLoading = Node("UiLoading", loader);
        loader.label = New<UILabel>("LoadingLabel", loader.uiLoading.transform);
        loader.sprite = New<UISprite>("LoadingBar", loader.uiLoading.transform);

        var bar = Manager<MnBarTop>();
        bar.textCash = New<UILabel>("TextCash", bar);
        bar.buttonGarage = New<ButtonGarage>("ButtonGarage", bar).gameObject;
        bar.buttonBack = New<ButtonBack>("ButtonBack", bar).gameObject;
        // ButtonBack starts hidden.
        bar.buttonBack.SetActive(false);
        bar.tweenAlpha = bar.gameObject.AddComponent<TweenAlpha>();

        var popup = Manager<MnPopup>();
        popup.popUpMenu = Node("PopUp", popup);
        popup.tweenScale = popup.popUpMenu.AddComponent<TweenScale>();
        popup.bgSprite = popup.popUpMenu.AddComponent<UI2DSprite>();
        popup.headerLabel = New<UILabel>("Header", popup.popUpMenu.transform);
        popup.infoLabel = New<UILabel>("Info", popup.popUpMenu.transform);
        popup.sprite = New<UI2DSprite>("Icon", popup.popUpMenu.transform);
        popup.okButton = New<UIEventTrigger>("ButtonOk", popup.popUpMenu.transform);
        popup.okSprite = popup.okButton.gameObject.AddComponent<UISprite>();
        popup.okLabel = New<UILabel>("OkLabel", popup.okButton);
        popup.acceptButton = New<UIEventTrigger>("ButtonAccept", popup.popUpMenu.transform);
        popup.acceptSprite = popup.acceptButton.gameObject.AddComponent<UISprite>();
        popup.acceptLabel = New<UILabel>("AcceptLabel", popup.acceptButton);
        popup.declineButton = New<UIEventTrigger>("ButtonDecline", popup.popUpMenu.transform);
        popup.defaultSprite = new Sprite { texture = new Texture2D(128, 128) };
        popup.bgColor = new Color(0.1f, 0.1f, 0.1f);
        popup.headerColor = new Color(1, 0.8f, 0);
        popup.acceptColor = new Color(0, 0.7f, 0);
        // Hidden until a popup is shown; while it is inactive, Find cannot reach its buttons.
        popup.popUpMenu.SetActive(false);

        var audio = Manager<MnGeneralAudio>();
        audio.coinLoop = New<AudioSource>("CoinLoop", audio);
        Manager<MnPurchase>();
        var store = Manager<MnStore>();
        store.uiStore = Node("UiStore", store);
        Product("BuyMoneyPack", store.uiStore, "MoneyPack", 5000);
        store.uiAllVehicles = Node("UiAllVehicles", store);
        var allVehicles = Product("BuyAllVehicles", store.uiAllVehicles, "AllVehicles", 0);
        var check = allVehicles.gameObject.AddComponent<CheckProduct>();
        check.idProduct = "AllVehicles";
        check.isPurchased = new UnityEvent();
        // Hides the buy button once the product counts as owned; in the billing stub that needs
        // MarkPaid.
        check.isPurchased.AddListener(() => allVehicles.gameObject.SetActive(false));
        // Both store panels start hidden, so their buttons cannot be addressed by name at first.
        store.uiStore.SetActive(false);
        store.uiAllVehicles.SetActive(false);

        var frees = Manager<MnFrees>();
        frees.uiFrees = Node("UiFrees", frees);
        // The Collider kept here is what the OnClick check in Command tests for enabled.
        frees.freeFacebook = New<ButtonFreeFacebook>("ButtonFreeFacebook", frees.uiFrees.transform).gameObject.AddComponent<Collider>();
        frees.freeTwitter = New<ButtonFreeTwitter>("ButtonFreeTwitter", frees.uiFrees.transform).gameObject.AddComponent<Collider>();
        New<ButtonShare>("ButtonShare", frees.uiFrees.transform);
        frees.uiFrees.SetActive(false);

        Manager<MnFacebook>();
        Manager<MnGameService>();
        // Reads ads.xml next to the executable, not from the working folder.
        Manager<MnAdvertisement>().urlPath = "file://" + Path.Combine(AppContext.BaseDirectory, "ads.xml");
        Manager<MnUnity>();
        Manager<MnUltimate>();
        Manager<MnFbAudience>();
        Manager<MnOneSignal>();
    }

    static void Menu()
    {
        // Menu objects are named as commands address them, e.g. ButtonAgain OnClick.
        New<ButtonAgain>("ButtonAgain");
        New<ButtonUiFrees>("ButtonUiFrees");
        New<ButtonUiAllVehicles>("ButtonUiAllVehicles");
        New<ButtonRestore>("ButtonRestore");
        New<ButtonLoginFacebook>("ButtonLoginFacebook");
        New<ButtonLeaderboard>("ButtonLeaderboard");
        New<ButtonWatchVideo>("ButtonWatchVideo");
        New<ButtonLevel>("ButtonLevel");
        New<ButtonQuit>("ButtonQuit");
        New<BannerAdmobBC>("BannerAdmob");
        New<BannerFacebookBC>("BannerFacebook");
    }

    static void Garage()
    {
        var ui = New<MnGarageUI>("MnGarageUI");
        // A root object, not placed under the UI.
        ui.spawnPoint = Node("SpawnPoint", null).transform;
        ui.priceLabel = New<UILabel>("PriceLabel", ui);
        ui.refBodyUnlocked = Node("Unlocked", ui);
        ui.refSelectButton = Button("ButtonSelect", ui, ui.SelectButtonClick).gameObject;
        Button("ButtonBuy", ui, ui.BuyButtonClick);
        ui.scrollMenu = New<UIScrollView>("ScrollMenu", ui);
        ui.repairButtons = Node("RepairButtons", ui.scrollMenu);
        Button("ButtonFuel", ui.repairButtons.transform, ui.FuelButton);
        Button("ButtonRepair", ui.repairButtons.transform, ui.RepairButton);
        ui.wheelButtons = New<WheelSelect>("WheelSelect", ui.scrollMenu);
        ui.wheelButtons.grid = New<UIGrid>("WheelGrid", ui.wheelButtons);
        ui.wheelButtons.wheelButtonPrefab = wheelButton.gameObject;
        ui.colorButtons = New<ColorSelect>("ColorSelect", ui.scrollMenu);
        ui.colorButtons.grid = New<UIGrid>("ColorGrid", ui.colorButtons);
        ui.colorButtons.colorButtonPrefab = colorButton.gameObject;
        ui.powersPanel = New<PowersPanel>("PowersPanel", ui);
        // Two bars, so only the first two powers of a truck show.
        ui.powersPanel.bars = new[] { New<UISprite>("Speed", ui.powersPanel), New<UISprite>("Power", ui.powersPanel) };
        ui.statusPanel = New<StatusPanel>("StatusPanel", ui);
        ui.statusPanel.fuelBar = New<UISprite>("Fuel", ui.statusPanel);
        ui.statusPanel.damageBar = New<UISprite>("Health", ui.statusPanel);
        ui.cam = New<RotateTarget>("GarageCamera");
        ui.panelAlpha = ui.gameObject.AddComponent<TweenAlpha>();
    }

    static void World()
    {
        var cam = New<MnMainCam>("MnMainCam");
        cam.mainCamObject = Node("MainCamera", null).transform;
        cam.mirrorCamObject = Node("MirrorCamera", cam).transform;
        cam.unparent = new[] { cam.mirrorCamObject };
        // Five camera points in this order; refGameObjects pairs with them by index, and only
        // Inner has a Cockpit object.
        cam.points = new[] { "Outer", "Fly", "Inner", "Front", "Top" }.Select(view => Node("Cam" + view, cam).transform).ToArray();
        cam.refGameObjects = new[] { null, null, Node("Cockpit", cam), null, null };
        New<ButtonMenu>("ButtonMenu");
        var trigger = New<DelayTrigger>("DelayTrigger");
        trigger.delayedCall = new UnityEvent();
        // When the trigger fires, an interstitial is requested.
        trigger.delayedCall.AddListener(() => Singleton<MnAdvertisement>.ins.ShowInterstitialAd());
    }
}
