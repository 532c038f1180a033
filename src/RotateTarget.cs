using UnityEngine;

/// <summary>
/// Gira a câmera da garagem em volta do caminhão.
/// </summary>
public class RotateTarget : MonoBehaviour {

    public void SetAngle(Vector3 value) {
        transform.localEulerAngles = value;
    }

}
