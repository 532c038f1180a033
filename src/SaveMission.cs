using System;

[Serializable]
public class SaveMission {

    public byte nextMission;

    public void Save() {
        // The key must match the one MnPlayer loads from.
        StPlayerPrefs.Set("SaveMission", StSerializer.SerializeObj(this));
    }

}
