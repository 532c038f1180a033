/*
 * Holds one body's garage state and persists it. Save serializes this object into StPlayerPrefs
 * under assetName_id, and Load reads that key back and copies the fields over. GetObjectData and
 * the deserialization constructor share the same eight keys.
 */
using System;
using System.Runtime.Serialization;

[Serializable]
public class SaveAssetBody : AssetMain, ISerializable {

    public bool owned;
    public byte lastColor;
    public byte lastWheel;
    public bool[] wheels;
    public bool[] paints;
    public float fuel = 1f;
    public float damage = 1f;

    public SaveAssetBody() : base() {
        assetName = "SaveAssetBody";
    }

    /// <summary>
    /// Field initializers still run for this constructor, so fuel and damage start at 1 before the
    /// stored values are read.
    /// </summary>
    public SaveAssetBody(SerializationInfo info, StreamingContext context) {
        GetValue.MyGetByte(info, ref id, "id");
        GetValue.MyGetBool(info, ref owned, "owned");
        GetValue.MyGetByte(info, ref lastColor, "lastColor");
        GetValue.MyGetByte(info, ref lastWheel, "lastWheel");
        GetValue.MyGetFloat(info, ref fuel, "fuel");
        GetValue.MyGetFloat(info, ref damage, "damage");
        GetValue.MyGetObject(info, ref wheels, "wheels");
        GetValue.MyGetObject(info, ref paints, "paints");
    }

    public void Save() {
        byte[] data = StSerializer.SerializeObj(this);
        // With the parameterless constructor, assetName is SaveAssetBody, so id 3 is stored under
        // SaveAssetBody_3.
        StPlayerPrefs.Set(assetName + "_" + id, data);
    }

    public void Load() {
        byte[] data = StPlayerPrefs.Get(assetName + "_" + id);
        SaveAssetBody p = (SaveAssetBody) StSerializer.DeserializeObj(data);
        if (data == null)
            return;
        id = p.id;
        owned = p.owned;
        lastColor = p.lastColor;
        lastWheel = p.lastWheel;
        fuel = p.fuel;
        damage = p.damage;
        wheels = p.wheels;
        paints = p.paints;
    }

    public void GetObjectData(SerializationInfo info, StreamingContext context) {
        // Keys must match those read in the deserialization constructor; assetName is not written.
        info.AddValue("id", id);
        info.AddValue("owned", owned);
        info.AddValue("lastColor", lastColor);
        info.AddValue("lastWheel", lastWheel);
        info.AddValue("fuel", fuel);
        info.AddValue("damage", damage);
        info.AddValue("wheels", wheels);
        info.AddValue("paints", paints);
    }

}
