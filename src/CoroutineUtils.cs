using System.Collections;
using UnityEngine;

public static class CoroutineUtils {

    /// <summary>
    /// Espera em tempo real, mesmo com Time.timeScale em 0.
    /// </summary>
    public static IEnumerator WaitForUnscaledSeconds(float time) {
        float end = Time.realtimeSinceStartup + time;
        while (Time.realtimeSinceStartup < end)
            yield return null;
    }

}
