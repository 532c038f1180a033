using System;
using UnityEngine;

[Serializable]
public class SaveProfile {

    public bool fbLog;
    public byte[] picture;

    public void SetProfilePicture(Texture2D texture) {
        // Raw pixels only: width, height and format are not stored.
        picture = texture.GetRawTextureData();
    }

}
