/*
 * Connects to the game service half a second after start and tracks the result in the
 * LoginGameService pref. A connection sets it to 1 and loads leaderboards; a disconnection sets it
 * to 0. ButtonLeaderboard also calls GameServiceLogin.
 */
using UnityEngine;

public class MnGameService : Singleton<MnGameService> {

    void Start() {
        UM_GameServiceManager.OnPlayerDisconnected += OnPlayerDisconnected;
        // Invoke finds LateLogin by name, so renaming that method silently stops the delayed
        // login.
        Invoke("LateLogin", 0.5f);
    }
    
    void LateLogin() {
        GameServiceLogin();
    }
    
    public void GameServiceLogin() {
        MnDebug.Log("LoginGameService");
        UM_GameServiceManager.OnPlayerConnected += OnPlayerConnected;
        UM_GameServiceManager.Instance.Connect();
    }

    void OnPlayerConnected() {
        MnDebug.Log("GameService Connected");
        UM_GameServiceManager.OnPlayerConnected -= OnPlayerConnected;
        PlayerPrefs.SetInt("LoginGameService", 1);
        GooglePlayManager.Instance.LoadLeaderBoards();
    }
    
    void OnPlayerDisconnected() {
        MnDebug.Log("GameService Disconnected");
        PlayerPrefs.SetInt("LoginGameService", 0);
    }

}
