/*
 * Wraps Unity Ads. Start initializes the service and polls every second for a splash ad, which is
 * shown at most once. Rewarded videos pay the given amount only when the ad finishes.
 * Interstitials can be delayed, and audio is paused before one is shown. Debug mode skips splash
 * and rewarded ads.
 */
using UnityEngine;
using UnityEngine.Advertisements;
using UnityEngine.SceneManagement;

public class MnUnity : Singleton<MnUnity>
{
    bool isDefaultShown;

    void Start()
    {
        Advertisement.Initialize("YOUR_UNITY_ADS_GAME_ID", MnDebug.ins.debugMode);
        // The string must match the method name. Polling starts after one second and repeats each
        // second until a splash is shown.
        InvokeRepeating("TryShowSplash", 1f, 1f);
    }

    public bool IsAdReady(string zone)
    {
        return Advertisement.IsReady(zone);
    }

    public void TryShowSplash()
    {
        if (MnDebug.ins.debugMode == true)
        {
            return;
        }

        if (isDefaultShown == true)
        {
            return;
        }

        if (IsAdReady("splash") == false)
        {
            return;
        }

        // The flag is set and the polling cancelled before Show, so later polls cannot show the
        // splash again.
        isDefaultShown = true;
        CancelInvoke("TryShowSplash");

        Advertisement.Show("splash");
    }

    public void TryShowRewarded(int reward)
    {
        if (MnDebug.ins.debugMode == true)
        {
            return;
        }

        if (IsAdReady("rewardedVideo") == false)
        {
            return;
        }

        var options = new ShowOptions { resultCallback = result =>
        {
            if (result == ShowResult.Finished)
            {
                MnPlayer.ins.AddMoney(reward, true);
            }
        }};
        Advertisement.Show("rewardedVideo", options);
    }

    public void ShowInterstitialAdLate(float value)
    {
        MnDebug.Log("ShowInterstitialAdLate");
        Invoke("ShowInterstitialAd", value);
    }

    public void ShowInterstitialAd()
    {
        MnDebug.Log("ShowInterstitialAd");

        if (IsAdReady("interstitial") == false)
        {
            return;
        }

        AudioListener.pause = true;
        Advertisement.Show("interstitial");
    }
}
