using UnityEngine;

public class MnDebug : Singleton<MnDebug> {

    public bool debugMode;

    /// <summary>
    /// Escreve no log só em modo debug.
    /// </summary>
    public static void Log(string message) {
        if (ins && ins.debugMode)
            Debug.Log(message);
    }

}
