/*
 * Builds and drives the garage paint row. Awake creates a ColorButton for each AssetColor in
 * dbColor. MnGarageUI later calls UpdateButtons to have every button refresh itself, and
 * SelectColor to pick one button by color id.
 */
using UnityEngine;

public class ColorSelect : MonoBehaviour {

    public GameObject colorButtonPrefab;
    public UIGrid grid;
    /// <summary>
    /// Filled through ArrayEx.Set with the color id as index, so an entry can be empty;
    /// UpdateButtons skips empty or destroyed entries.
    /// </summary>
    public ColorButton[] colorButtons;

    void Awake() {
        CreateButtons();
    }

    /// <summary>
    /// Um botão por asset, do prefab, debaixo do grid; guardado no índice do id.
    /// </summary>
    void CreateButtons() {
        foreach (AssetMain asset in Singleton<MnAssets>.ins.dbColor.assets) {
            AssetColor color = asset as AssetColor;
            if (color == null)
                continue;
            GameObject obj = (GameObject) Instantiate(colorButtonPrefab, grid.transform.position, grid.transform.rotation);
            obj.transform.SetParent(grid.transform);
            ColorButton button = obj.GetComponent<ColorButton>();
            button.SetButton(color.id, color.color);
            button.SetPrice(color.price);
            ArrayEx.Set<ColorButton>(ref colorButtons, color.id, button);
        }
        grid.Reposition();
    }

    public void UpdateButtons() {
        foreach (ColorButton button in colorButtons) {
            if (button)
                button.UpdateButton();
        }
    }

    public void SelectColor(byte id) {
        // id must index a stored button: an empty entry throws NullReferenceException, and an id
        // past the end throws IndexOutOfRangeException.
        colorButtons[id].Select();
    }

}
