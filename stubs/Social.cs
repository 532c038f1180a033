// Stand-in for the sign-in and social services: Facebook (SPFacebook), the game services with their leaderboards
// (UM_GameServiceManager, GooglePlayManager), the share sheet (UM_ShareUtility). No server is reached: a login after
// Init signs in the machine's user name, the profile picture is a blank texture, each call logs one line.
using System;
using UnityEngine;

public class FB_Result { public bool IsSucceeded; }

public class FB_LoginResult : FB_Result { }

public enum FB_ProfileImageSize { normal }

public class FB_UserInfo
{
    public string Name;
    public event Action<FB_UserInfo> OnProfileImageLoaded;
    Texture2D image;

    public void LoadProfileImage(FB_ProfileImageSize size)
    {
        Debug.Log("Facebook: LoadProfileImage " + size);
        image = new Texture2D(100, 100);
        OnProfileImageLoaded?.Invoke(this);
    }

    public Texture2D GetProfileImage(FB_ProfileImageSize size) => image;
}

public class SPFacebook
{
    public static SPFacebook Instance = new SPFacebook();
    public static event Action<FB_LoginResult> OnAuthCompleteAction;
    public static event Action OnLogOut;
    public static event Action<FB_Result> OnUserDataRequestCompleteAction;
    public bool IsLoggedIn;
    public FB_UserInfo userInfo;
    bool inited;

    public void Init() { Debug.Log("Facebook: Init"); inited = true; }

    // Fails before Init, as the SDK does.
    public void Login()
    {
        Debug.Log("Facebook: Login");
        IsLoggedIn = inited;
        OnAuthCompleteAction?.Invoke(new FB_LoginResult { IsSucceeded = inited });
    }

    public void Logout()
    {
        Debug.Log("Facebook: Logout");
        IsLoggedIn = false;
        OnLogOut?.Invoke();
    }

    public void LoadUserData()
    {
        Debug.Log("Facebook: LoadUserData");
        userInfo = new FB_UserInfo { Name = Environment.UserName };
        OnUserDataRequestCompleteAction?.Invoke(new FB_Result { IsSucceeded = IsLoggedIn });
    }
}

public class UM_GameServiceManager
{
    public static UM_GameServiceManager Instance = new UM_GameServiceManager();
    public static event Action OnPlayerConnected, OnPlayerDisconnected;
    public bool IsConnected;

    public void Connect()
    {
        Debug.Log("GameService: Connect");
        IsConnected = true;
        OnPlayerConnected?.Invoke();
    }

    // The player signs out of the game service.
    public void Disconnect()
    {
        Debug.Log("GameService: Disconnect");
        IsConnected = false;
        OnPlayerDisconnected?.Invoke();
    }

    public void ShowLeaderBoardsUI() => Debug.Log("GameService: ShowLeaderBoardsUI");
}

public class GooglePlayManager
{
    public static GooglePlayManager Instance = new GooglePlayManager();

    public void LoadLeaderBoards() => Debug.Log("GameService: LoadLeaderBoards");
}

public static class UM_ShareUtility
{
    public static void TwitterShare(string status) => Debug.Log("Share on Twitter: " + status);
    public static void FacebookShare(string status) => Debug.Log("Share on Facebook: " + status);
}
