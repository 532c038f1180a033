using System;

[Serializable]
public class SavePlayer {

    /// <summary>
    /// MnAssets looks up the current body save by this id.
    /// </summary>
    public byte lastCar;
    public int premium;
    public int cash;
    public string cam;
    public string pName;

}
