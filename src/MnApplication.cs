using UnityEngine;

public static class MnApplication {

    /// <summary>
    /// Pausa ou retoma o tempo e o áudio do jogo.
    /// </summary>
    public static void OnGamePause(bool value) {
        Time.timeScale = value ? 0f : 1f;
        AudioListener.pause = value;
    }

}
