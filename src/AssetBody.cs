/// <summary>
/// Caminhão: preço, tier (liberado pelo premium) e os poderes mostrados no PowersPanel.
/// </summary>
public class AssetBody : AssetMain {

    public int price;
    public int tier;
    public float[] powers;

}
