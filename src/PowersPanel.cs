using UnityEngine;

/// <summary>
/// Uma barra por poder do caminhão.
/// </summary>
public class PowersPanel : MonoBehaviour {

    public UISprite[] bars;

    public void Set(AssetBody body) {
        for (int i = 0; i < bars.Length; i++)
            bars[i].fillAmount = ArrayEx.Get<float>(body.powers, i);
    }

}
