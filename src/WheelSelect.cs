/*
 * Builds and drives the garage wheel row. Awake creates a WheelButton for each AssetWheel in
 * dbWheel. MnGarageUI calls UpdateButtons to refresh ownership, and SelectWheel, which reaches
 * MnGarageUI.SelectWheel through the chosen button.
 */
using UnityEngine;

public class WheelSelect : MonoBehaviour {

    public GameObject wheelButtonPrefab;
    public UIGrid grid;
    /// <summary>
    /// Filled through ArrayEx.Set with the wheel id as index, so an entry can be empty;
    /// UpdateButtons skips empty or destroyed entries.
    /// </summary>
    public WheelButton[] wheelButtons;

    void Awake() {
        CreateButtons();
    }

    /// <summary>
    /// Um botão por asset, do prefab, debaixo do grid; guardado no índice do id.
    /// </summary>
    void CreateButtons() {
        foreach (AssetMain asset in Singleton<MnAssets>.ins.dbWheel.assets) {
            AssetWheel wheel = asset as AssetWheel;
            if (wheel == null)
                continue;
            GameObject obj = (GameObject) Instantiate(wheelButtonPrefab, grid.transform.position, grid.transform.rotation);
            obj.transform.SetParent(grid.transform);
            WheelButton button = obj.GetComponent<WheelButton>();
            button.SetButton(wheel.id, wheel.spriteName);
            button.SetPrice(wheel.price);
            ArrayEx.Set<WheelButton>(ref wheelButtons, wheel.id, button);
        }
        grid.Reposition();
    }

    public void UpdateButtons() {
        foreach (WheelButton button in wheelButtons) {
            if (button)
                button.UpdateButton();
        }
    }

    public void SelectWheel(byte id) {
        // id must index a stored button: an empty entry throws NullReferenceException, and an id
        // past the end throws IndexOutOfRangeException.
        wheelButtons[id].Select();
    }

}
