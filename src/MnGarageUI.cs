/*
 * Runs the garage scene: it spawns the chosen car prefab at spawnPoint, previews wheels and paints
 * on it, and sells or selects bodies, wheels, colors, fuel and repairs. SelectCar is the hub: it
 * replaces the spawned car, points MnAssets.saveAssetBodyCur at that body's record, refreshes both
 * button rows and selects the stored wheel and color in them, then decides availability. Each
 * Select method records what was previewed in lastMenu, lastPrice and a last* asset, which
 * BuyButtonClick uses to charge and unlock.
 */
using UnityEngine;

public class MnGarageUI : Singleton<MnGarageUI> {

    public Transform spawnPoint;
    public BuilderAll builderAll;
    public EffectsBody effectsBody;
    public UILabel priceLabel;
    public GameObject refBodyUnlocked;
    public GameObject refSelectButton;

    /// <summary>
    /// Holds "car", "color" or "wheel", set by the matching Select method. BuyButtonClick compares
    /// these exact strings, so any other value makes a purchase unlock nothing.
    /// </summary>
    [HideInInspector]
    public string lastMenu;
    /// <summary>
    /// Price of the last previewed item, set through SetPrice and charged by BuyButtonClick.
    /// </summary>
    [HideInInspector]
    public int lastPrice;
    [HideInInspector]
    public AssetBody lastCar;
    [HideInInspector]
    public AssetColor lastColor;
    [HideInInspector]
    public AssetWheel lastWheel;

    public UIScrollView scrollMenu;
    public GameObject repairButtons;
    public WheelSelect wheelButtons;
    public ColorSelect colorButtons;
    public PowersPanel powersPanel;
    public StatusPanel statusPanel;
    public RotateTarget cam;
    int camChangeCount;
    public TweenAlpha panelAlpha;
    bool allVehicles;

    void Start() {
        // Cached once, before SelectCar reads it. SelectCar also fills the wheel and color rows,
        // so their Awake must already have run, which needs them active when the scene loads;
        // DisableAllShops hides them afterwards.
        allVehicles = UM_InAppPurchaseManager.Client.IsProductPurchased("AllVehicles");
        // Car
        SelectCar(Singleton<MnPlayer>.ins.savePlayer.lastCar);
        // Shop
        DisableAllShops();
    }


    #region Shop

    void DisableAllShops() {
        repairButtons.SetActive(false);
        wheelButtons.gameObject.SetActive(false);
        colorButtons.gameObject.SetActive(false);
    }

    public void RepairShop() {
        DisableAllShops();
        repairButtons.SetActive(true);
        scrollMenu.ResetPosition();
    }

    public void WheelShop() {
        DisableAllShops();
        wheelButtons.gameObject.SetActive(true);
        scrollMenu.ResetPosition();
    }

    public void ColorShop() {
        DisableAllShops();
        colorButtons.gameObject.SetActive(true);
        scrollMenu.ResetPosition();
    }

    #endregion

    #region SelectCar

    public void SetPrice(int value) {
        lastPrice = value;
        priceLabel.text = value.ToString();
    }

    void CarAvaible(bool value) {
        // Shows or hides the unlocked marker and the select button. Only an available car is
        // stored as savePlayer.lastCar, which Start selects when the scene starts again.
        refBodyUnlocked.SetActive(value);
        refSelectButton.SetActive(value);
        if (value == false)
            return;
        // Save last car
        Singleton<MnPlayer>.ins.savePlayer.lastCar = lastCar.id;
    }

    public void BuyButtonClick() {
        // The price is passed negated; when AddMoney returns false, nothing is unlocked, saved or
        // rebuilt.
        if (Singleton<MnPlayer>.ins.AddMoney(-lastPrice) == false)
            return;
        // Set booleans.
        if (lastMenu == "car") {
            Singleton<MnAssets>.ins.saveAssetBodyCur.owned = true;
        } else if (lastMenu == "color") {
            ArrayEx.Set<bool>(ref Singleton<MnAssets>.ins.saveAssetBodyCur.paints, lastColor.id, true);
            colorButtons.UpdateButtons();
            colorButtons.SelectColor(lastColor.id);
        } else if (lastMenu == "wheel") {
            ArrayEx.Set<bool>(ref Singleton<MnAssets>.ins.saveAssetBodyCur.wheels, lastWheel.id, true);
            // The wheel must be marked owned before SelectWheel runs. For example, buying wheel 3
            // for 500: AddMoney(-500) succeeds and wheels[3] becomes true. The SelectWheel chain
            // then sees it owned and sets lastWheel to 3, which the Save below stores.
            wheelButtons.UpdateButtons();
            wheelButtons.SelectWheel(lastWheel.id);
        }
        Singleton<MnAssets>.ins.saveAssetBodyCur.Save();
        // SelectCar resets the view to the car, so lastMenu returns to "car" and the shown price
        // to the car's price.
        SelectCar(Singleton<MnAssets>.ins.saveAssetBodyCur.id);
        statusPanel.Set(Singleton<MnAssets>.ins.saveAssetBodyCur);
        // Actions.
        Singleton<MnActions>.ins.Refresh();
    }

    public void SelectButtonClick() {
        if (!Singleton<MnAssets>.ins.isCarOK())
            return;
        Singleton<MnAssets>.ins.saveAssetBodyCur.Save();
        Singleton<MnPlayer>.ins.Save();
        Singleton<MnBarTop>.ins.SetGarageButton(true);
        Singleton<MnLoader>.ins.LoadLevel("Menu", true);
    }

    public void SwapCar(int value) {
        // value goes through dbBody.GetByOrder to become a body id, so callers pass an order
        // value, not an id.
        byte id = Singleton<MnAssets>.ins.dbBody.GetByOrder(value).id;
        SelectCar(id);
    }

    public void SelectCar(byte id) {
        if (builderAll)
            Destroy(builderAll.gameObject);
        GameObject obj = (GameObject) Instantiate(Singleton<MnAssets>.ins.dbBody.GetByID(id).gameObject, spawnPoint.transform.position, spawnPoint.transform.rotation);
        builderAll = obj.GetComponent<BuilderAll>();
        effectsBody = obj.GetComponent<EffectsBody>();
        lastCar = Singleton<MnAssets>.ins.dbBody.GetByID(id) as AssetBody;
        // SaveAssetBody
        Singleton<MnAssets>.ins.saveAssetBodyCur = Singleton<MnAssets>.ins.dbSaveAssetBody.GetByID(id) as SaveAssetBody;
        // SE ELE É NULL TBM ATRIBUI - NAO APAGAR
        if (Singleton<MnAssets>.ins.saveAssetBodyCur == null || Singleton<MnAssets>.ins.saveAssetBodyCur.id != lastCar.id) {
            // A missing record, or one whose id differs from this car, is replaced by a new one
            // with fuel 1, damage 1 and owned false. The new record is written into
            // dbSaveAssetBody.assets at the car's id.
            Singleton<MnAssets>.ins.saveAssetBodyCur = new SaveAssetBody();
            Singleton<MnAssets>.ins.saveAssetBodyCur.id = lastCar.id;
            ArrayEx.Set<AssetMain>(ref Singleton<MnAssets>.ins.dbSaveAssetBody.assets, lastCar.id, Singleton<MnAssets>.ins.saveAssetBodyCur);
        }
        camChangeCount = 0;
        // Order matters: builderAll and saveAssetBodyCur are set first because selecting a wheel
        // builds the car from them. Price, availability and lastMenu come after these selections
        // because SelectWheel overwrites those same fields.
        wheelButtons.UpdateButtons();
        wheelButtons.SelectWheel(Singleton<MnAssets>.ins.saveAssetBodyCur.lastWheel);
        colorButtons.UpdateButtons();
        colorButtons.SelectColor(Singleton<MnAssets>.ins.saveAssetBodyCur.lastColor);
        priceLabel.text = lastCar.price.ToString();
        // Select or buy.
        if (lastCar.price == 0) {
            CarAvaible(true);
        } else if (lastCar.tier < Singleton<MnPlayer>.ins.savePlayer.premium) {
            CarAvaible(true);
        } else if (Singleton<MnAssets>.ins.saveAssetBodyCur.owned) {
            CarAvaible(true);
        } else if (allVehicles) {
            CarAvaible(true);
        }  else {
            CarAvaible(false);
        }
        // Price.
        SetPrice(lastCar.price);
        lastMenu = "car";
        // Powers
        powersPanel.Set(lastCar);
        statusPanel.Set(Singleton<MnAssets>.ins.saveAssetBodyCur);
    }

    #endregion

    #region SelectColor

    public void SelectColor(byte id) {
        // Rebuilds from the saved record, then applies the previewed color. A free or bought color
        // becomes the record's lastColor at once; otherwise the select button hides and the price
        // waits for BuyButtonClick.
        lastColor = Singleton<MnAssets>.ins.dbColor.GetByID(id) as AssetColor;
        // Places and components.
        builderAll.BuildData(new BuilderData(Singleton<MnAssets>.ins.saveAssetBodyCur));
        builderAll.BuildAll();
        builderAll.BuildPaint(0, lastColor.color);
        // Select or buy.
        if (lastColor.price == 0 || ArrayEx.Get<bool>(Singleton<MnAssets>.ins.saveAssetBodyCur.paints, lastColor.id)) {
            refSelectButton.SetActive(true);
            Singleton<MnAssets>.ins.saveAssetBodyCur.lastColor = lastColor.id;
        } else {
            refSelectButton.SetActive(false);
        }
        // Price.
        SetPrice(lastColor.price);
        lastMenu = "color";
    }

    #endregion

    #region SelectWheel

    public void SelectWheel(byte id) {
        lastWheel = Singleton<MnAssets>.ins.dbWheel.GetByID(id) as AssetWheel;
        // Places and components, with the previewed wheel.
        BuilderData data = new BuilderData(Singleton<MnAssets>.ins.saveAssetBodyCur);
        // Only the preview data takes the new wheel; the saved record changes below only when the
        // wheel is free or already in wheels.
        data.wheel = lastWheel.id;
        builderAll.BuildData(data);
        builderAll.BuildAll();
        // Select or buy.
        if (lastWheel.price == 0 || ArrayEx.Get<bool>(Singleton<MnAssets>.ins.saveAssetBodyCur.wheels, lastWheel.id)) {
            refSelectButton.SetActive(true);
            Singleton<MnAssets>.ins.saveAssetBodyCur.lastWheel = lastWheel.id;
        } else {
            refSelectButton.SetActive(false);
        }
        // Price.
        SetPrice(lastWheel.price);
        lastMenu = "wheel";
    }

    void SetAngle(Vector3 value) {
        // Angle changes apply only while camChangeCount exceeds 1; SelectCar resets it to 0.
        if (camChangeCount > 1)
            cam.SetAngle(value);
    }

    #endregion

    #region Repair

    public void FuelButton() {
        // Costs 200 and refills fuel to 1, the value new records start with; SelectCar then
        // redraws the status panel.
        if (Singleton<MnPlayer>.ins.AddMoney(-200) == false)
            return;
        Singleton<MnAssets>.ins.saveAssetBodyCur.fuel = 1f;
        Singleton<MnAssets>.ins.saveAssetBodyCur.Save();
        SelectCar(Singleton<MnAssets>.ins.saveAssetBodyCur.id);
        Singleton<MnActions>.ins.Refresh();
    }

    public void RepairButton() {
        // Same flow as FuelButton, but costs 1000 and sets damage back to 1.
        if (Singleton<MnPlayer>.ins.AddMoney(-1000) == false)
            return;
        Singleton<MnAssets>.ins.saveAssetBodyCur.damage = 1f;
        Singleton<MnAssets>.ins.saveAssetBodyCur.Save();
        SelectCar(Singleton<MnAssets>.ins.saveAssetBodyCur.id);
        Singleton<MnActions>.ins.Refresh();
    }

    #endregion

    void OnDestroy() {
    }

}
