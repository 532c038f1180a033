/// <summary>
/// Banco de assets: cada asset fica no índice do seu id.
/// </summary>
public class DbAssets {

    public AssetMain[] assets;

    public AssetMain GetByID(int id) {
        return ArrayEx.Get<AssetMain>(assets, id);
    }

    /// <summary>
    /// O n-ésimo asset guardado; ids vazios não contam.
    /// </summary>
    public AssetMain GetByOrder(int order) {
        foreach (AssetMain asset in assets) {
            if (asset != null && order-- == 0)
                return asset;
        }
        return null;
    }

}
