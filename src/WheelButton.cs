/*
 * One button in the garage wheel row: it keeps its wheel id and price and hides its price tag when
 * the wheel is free or owned by the current body. On Select it asks MnGarageUI to preview that
 * wheel.
 */
using UnityEngine;

public class WheelButton : MonoBehaviour {

    public UISprite sprite;
    int price;
    public GameObject priceObj;
    public UILabel priceLabel;
    byte assetId;

    public void SetButton(byte id, string spriteName) {
        assetId = id;
        sprite.spriteName = spriteName;
    }

    public void SetPrice(int value) {
        price = value;
        priceLabel.text = "$" + price.ToString();
        // Starts as not owned, so a priced wheel shows its price until UpdateButton finds it in
        // the record's wheels.
        SetOwned(false);
    }

    void SetOwned(bool value) {
        if (price == 0) {
            priceObj.SetActive(false);
        } else {
            priceObj.SetActive(value == false);
        }
    }

    void SetSelect() {
    }

    public void Select() {
        Singleton<MnGarageUI>.ins.SelectWheel(assetId);
        SetSelect();
    }

    // Verifica se o asset foi comprado.
    public void UpdateButton() {
        // Save data.
        SetOwned(ArrayEx.Get<bool>(Singleton<MnAssets>.ins.saveAssetBodyCur.wheels, assetId));
    }

}
