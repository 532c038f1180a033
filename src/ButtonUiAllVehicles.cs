/*
 * Clears actions, then shows the store's all-vehicles panel.
 */
using UnityEngine;

public class ButtonUiAllVehicles : MonoBehaviour {

    void OnClick() {
        Singleton<MnActions>.ins.Clean();
        Singleton<MnStore>.ins.UiAllVehicles(true);
    }

}
