using UnityEngine;

public class ColorButton : MonoBehaviour {

    public UISprite sprite;
    int price;
    public GameObject priceObj;
    public UILabel priceLabel;
    byte assetId;

    public void SetButton(byte id, Color color) {
        assetId = id;
        sprite.color = color;
    }

    public void SetPrice(int value) {
        price = value;
        priceLabel.text = "$" + price.ToString();
        // A new price resets the button to not owned until UpdateButton reads the save.
        SetOwned(false);
    }

    void SetOwned(bool value) {
        // Cor grátis nunca mostra preço.
        if (price == 0) {
            priceObj.SetActive(false);
        } else {
            priceObj.SetActive(value == false);
        }
    }

    public void Select() {
        Singleton<MnGarageUI>.ins.SelectColor(assetId);
    }

    // Verifica se o asset foi comprado.
    public void UpdateButton() {
        // An id past the end of paints counts as not owned.
        SetOwned(ArrayEx.Get<bool>(Singleton<MnAssets>.ins.saveAssetBodyCur.paints, assetId));
    }

}
