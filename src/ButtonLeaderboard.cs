/*
 * Opens the leaderboards when the game service is connected. Otherwise it asks MnGameService to
 * connect, and that connection callback loads leaderboard data.
 */
using UnityEngine;

public class ButtonLeaderboard : MonoBehaviour {

    void OnClick() {
        if (UM_GameServiceManager.Instance.IsConnected)
            UM_GameServiceManager.Instance.ShowLeaderBoardsUI();
        else
            Singleton<MnGameService>.ins.GameServiceLogin();
    }

}
