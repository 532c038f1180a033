using UnityEngine;

/// <summary>
/// Base de todo asset do jogo: o id é o índice no seu banco.
/// </summary>
public class AssetMain : MonoBehaviour {

    public byte id;
    public string assetName;

}
