using UnityEngine;

public static class TransformEx {

    /// <summary>
    /// Zera posição e rotação locais e volta a escala para 1.
    /// </summary>
    public static void Reset(this Transform transform) {
        transform.localPosition = Vector3.zero;
        transform.localRotation = Quaternion.identity;
        transform.localScale = Vector3.one;
    }

}
