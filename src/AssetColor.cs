using UnityEngine;

public class AssetColor : AssetMain {

    /// <summary>
    /// A price of 0 hides the price on its ColorButton.
    /// </summary>
    public int price;
    public Color color;

}
