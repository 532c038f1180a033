using UnityEngine;

/// <summary>
/// Toggles the store and all-vehicles panels.
/// </summary>
public class MnStore : Singleton<MnStore> {

    public GameObject uiStore;
    public GameObject uiAllVehicles;

    public void UiStore(bool value) {
        uiStore.SetActive(value);
    }

    public void UiAllVehicles(bool value) {
        uiAllVehicles.SetActive(value);
    }

}
