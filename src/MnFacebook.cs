/*
 * Drives Facebook login, logout, sharing and page opening through SPFacebook. Login starts a
 * callback chain: OnAuth records the login state and, if logged in, requests user data.
 * OnUserDataLoaded copies the name and requests the profile picture, and ProfileImageLoaded stores
 * it, saves and refreshes. Each handler is attached just before its request and detaches itself
 * when it runs.
 */
using UnityEngine;

public class MnFacebook : Singleton<MnFacebook> {

    void Start() {
        SPFacebook.Instance.Init();
    }

    public void Login() {
        // OnAuth is attached before Login is called, so the completion event cannot fire with no
        // handler attached; OnAuth removes itself.
        SPFacebook.OnAuthCompleteAction += OnAuth;
        SPFacebook.Instance.Login();
    }

    public void Logout() {
        SPFacebook.OnLogOut += OnLogout;
        SPFacebook.Instance.Logout();
    }

    void LoadUserData() {
        SPFacebook.OnUserDataRequestCompleteAction += OnUserDataLoaded;
        SPFacebook.Instance.LoadUserData();
    }

    void LoadProfileImage() {
        SPFacebook.Instance.userInfo.OnProfileImageLoaded += ProfileImageLoaded;
        SPFacebook.Instance.userInfo.LoadProfileImage(FB_ProfileImageSize.normal);
    }

    public void LikePage() {
        Application.OpenURL("fb://page/100000000000000");
    }

    public void Share() {
        UM_ShareUtility.FacebookShare(string.Format(Localization.Get("IAmPlaying01"), "#TruckSimulator2017", "http://truckgame.example/ts"));
    }

    void OnAuth(FB_LoginResult result) {
        // Detached before the failure check, so a failed login also leaves no handler behind; on
        // failure nothing else runs, not even Refresh.
        SPFacebook.OnAuthCompleteAction -= OnAuth;
        if (!result.IsSucceeded)
            return;
        // fbLog follows SPFacebook.IsLoggedIn, so a succeeded result while not logged in leaves
        // fbLog false and requests no user data; fbLog is not saved here.
        Singleton<MnPlayer>.ins.saveProfile.fbLog = SPFacebook.Instance.IsLoggedIn;
        if (Singleton<MnPlayer>.ins.saveProfile.fbLog) {
            PlayerPrefs.SetInt("LoginFacebook", 1);
            LoadUserData();
        }
        Singleton<MnActions>.ins.Refresh();
        MnDebug.Log("OnAuth: " + Singleton<MnPlayer>.ins.saveProfile.fbLog);
    }

    void OnLogout() {
        SPFacebook.OnLogOut -= OnLogout;
        // Clears the pref and fbLog together, then saves, so both reflect the logout.
        PlayerPrefs.SetInt("LoginFacebook", 0);
        Singleton<MnPlayer>.ins.saveProfile.fbLog = false;
        Singleton<MnPlayer>.ins.Save();
        Singleton<MnActions>.ins.Refresh();
        MnDebug.Log("OnLogout");
    }

    void OnUserDataLoaded(FB_Result result) {
        SPFacebook.OnUserDataRequestCompleteAction -= OnUserDataLoaded;
        if (result.IsSucceeded) {
            // The name is only set in memory; the next Save in the chain is in ProfileImageLoaded.
            Singleton<MnPlayer>.ins.savePlayer.pName = SPFacebook.Instance.userInfo.Name;
            LoadProfileImage();
        }
        MnDebug.Log("OnUserDataLoaded: " + result.IsSucceeded);
    }

    void ProfileImageLoaded(FB_UserInfo userInfo) {
        SPFacebook.Instance.userInfo.OnProfileImageLoaded -= ProfileImageLoaded;
        Singleton<MnPlayer>.ins.saveProfile.SetProfilePicture(userInfo.GetProfileImage(FB_ProfileImageSize.normal));
        Singleton<MnPlayer>.ins.Save();
        Singleton<MnActions>.ins.Refresh();
        MnDebug.Log("ProfileImageLoaded");
    }

}
