using UnityEngine;

/// <summary>
/// Sons gerais do jogo.
/// </summary>
public class MnGeneralAudio : Singleton<MnGeneralAudio> {

    public AudioSource coinLoop;

}
