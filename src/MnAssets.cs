using UnityEngine;

public class MnAssets : Singleton<MnAssets> {

    public DbAssets dbBody;
    public DbAssets dbColor;
    public DbAssets dbWheel;
    public DbAssets dbSaveAssetBody = new DbAssets();
    public SaveAssetBody saveAssetBodyCur;

    void Start() {
        // Carrega o estado salvo de cada caminhão.
        foreach (AssetMain body in dbBody.assets) {
            if (body == null)
                continue;
            SaveAssetBody save = new SaveAssetBody();
            save.id = body.id;
            save.Load();
            ArrayEx.Set<AssetMain>(ref dbSaveAssetBody.assets, save.id, save);
        }
        saveAssetBodyCur = dbSaveAssetBody.GetByID(Singleton<MnPlayer>.ins.savePlayer.lastCar) as SaveAssetBody;
    }

    /// <summary>
    /// Sem combustível ou sem vida o caminhão não sai: mostra o popUp.
    /// </summary>
    public bool isCarOK() {
        if (saveAssetBodyCur.fuel > 0f && saveAssetBodyCur.damage > 0f)
            return true;
        Singleton<MnPopup>.ins.Show(null);
        Singleton<MnPopup>.ins.infoLabel.text = Localization.Get("CarNotOK");
        return false;
    }

}
