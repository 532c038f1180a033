using System.Collections;
using UnityEngine;

/// <summary>
/// Dados do jogador, carregados do PlayerPrefs no Awake; novos quando não há save.
/// </summary>
public class MnPlayer : Singleton<MnPlayer> {

    public SavePlayer savePlayer;
    public SaveProfile saveProfile;
    public SaveMission saveMission;

    void Awake() {
        base.Awake();
        savePlayer = (SavePlayer) StSerializer.DeserializeObj(StPlayerPrefs.Get("SavePlayer")) ?? new SavePlayer();
        saveProfile = (SaveProfile) StSerializer.DeserializeObj(StPlayerPrefs.Get("SaveProfile")) ?? new SaveProfile();
        saveMission = (SaveMission) StSerializer.DeserializeObj(StPlayerPrefs.Get("SaveMission")) ?? new SaveMission();
    }

    public void Save() {
        StPlayerPrefs.Set("SavePlayer", StSerializer.SerializeObj(savePlayer));
        StPlayerPrefs.Set("SaveProfile", StSerializer.SerializeObj(saveProfile));
    }

    /// <summary>
    /// False, sem mudar nada, quando o dinheiro ficaria negativo.
    /// </summary>
    public bool AddMoney(int value, bool refresh = false) {
        if (savePlayer.cash + value < 0)
            return false;
        savePlayer.cash += value;
        Save();
        if (refresh)
            Singleton<MnActions>.ins.Refresh();
        return true;
    }

    public IEnumerator AddMoneyLate(float delay, int value) {
        yield return new WaitForSeconds(delay);
        AddMoney(value, true);
    }

}
