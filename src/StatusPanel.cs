using UnityEngine;

/// <summary>
/// Barras de combustível e de vida do caminhão.
/// </summary>
public class StatusPanel : MonoBehaviour {

    public UISprite fuelBar;
    public UISprite damageBar;

    public void Set(SaveAssetBody save) {
        fuelBar.fillAmount = save.fuel;
        damageBar.fillAmount = save.damage;
    }

}
