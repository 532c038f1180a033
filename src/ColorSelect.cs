using UnityEngine;

/// <summary>
/// Holds the colour buttons shown in the garage colour shop.
/// </summary>
public class ColorSelect : MonoBehaviour {

    public GameObject colorButtonPrefab;
    public UIGrid grid;
    public ColorButton[] colorButtons;

    void Awake() {
    }

    void CreateButtons() {
    }

    public void UpdateButtons() {
    }

    public void SelectColor(byte id) {
    }

}
