using UnityEngine;

/// <summary>
/// Holds the wheel buttons shown in the garage wheel shop.
/// </summary>
public class WheelSelect : MonoBehaviour {

    public GameObject wheelButtonPrefab;
    public UIGrid grid;
    public WheelButton[] wheelButtons;

    void Awake() {
    }

    void CreateButtons() {
    }

    public void UpdateButtons() {
    }

    public void SelectWheel(byte id) {
    }

}
