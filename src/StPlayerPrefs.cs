using System;
using UnityEngine;

/// <summary>
/// Guarda bytes no PlayerPrefs em Base64.
/// </summary>
public static class StPlayerPrefs {

    public static void Set(string key, byte[] data) {
        PlayerPrefs.SetString(key, Convert.ToBase64String(data));
    }

    /// <summary>
    /// Null quando a chave não existe.
    /// </summary>
    public static byte[] Get(string key) {
        string value = PlayerPrefs.GetString(key);
        if (value == "")
            return null;
        return Convert.FromBase64String(value);
    }

}
