/*
 * Manages a single Audience Network interstitial with simple load and show guards. Start sets the
 * placement id, then builds the InterstitialAd and wires its callbacks. LoadInterstitialAd starts
 * a fetch, and the load and fail callbacks set the flags. ShowInterstitialAd displays the ad only
 * once it is ready, and the close callback clears readiness so the next load can go ahead.
 * Destroying the object disposes the ad.
 */
using AudienceNetwork;
using UnityEngine;

public class MnFbAudience : Singleton<MnFbAudience>
{
    /// <summary>
    /// Must be assigned before Init runs, because Init passes it to the InterstitialAd constructor.
    /// </summary>
    private string idInterstitiad;

    /// <summary>
    /// True from a successful load until the ad closes; public so callers can check it before
    /// showing.
    /// </summary>
    [System.NonSerialized]
    public bool readyInterstitial;
    [System.NonSerialized]
    private bool loadingInterstitial;

    [System.NonSerialized]
    private InterstitialAd interstitialAd;

    void Start()
    {
        idInterstitiad = "YOUR_PLACEMENT_ID";
        Init();
    }

    void OnDestroy()
    {
        RegisterCallbacks(false);
    }

    public void LoadInterstitialAdLate(float value)
    {
        MnDebug.Log("LoadInterstitialAdLate");
        // Invoke finds the method by its name string after value seconds, so renaming
        // LoadInterstitialAd would break this call without a compile error.
        Invoke("LoadInterstitialAd", value);
    }

    public void LoadInterstitialAd()
    {
        // Together with the next check, this keeps a second fetch from starting while an ad is
        // cached or a request is still pending.
        if (readyInterstitial) return;
        if (loadingInterstitial) return;
        MnDebug.Log("LoadInterstitialAd");
        loadingInterstitial = true;
        interstitialAd.LoadAd();
    }

    public void ShowInterstitialAdLate(float value)
    {
        MnDebug.Log("ShowInterstitialAdLate");
        Invoke("ShowInterstitialAd", value);
    }

    public void ShowInterstitialAd()
    {
        MnDebug.Log("ShowInterstitialAd");
        if (!readyInterstitial) return;
        // Game audio is paused before the ad takes over the screen.
        AudioListener.pause = true;
        interstitialAd.Show();
    }
    
    private void Init()
    {
        interstitialAd = new InterstitialAd(idInterstitiad);
        RegisterCallbacks(true);
    }

    private void RegisterCallbacks(bool value)
    {
        if (value)
        {
            interstitialAd.Register(this.gameObject);
            interstitialAd.InterstitialAdDidLoad = () => { InterstitialAdDidLoad(); };
            // The SDK's error argument is discarded, so the handler only resets the flags and
            // never sees the failure message.
            interstitialAd.InterstitialAdDidFailWithError = (error) => { InterstitialAdDidFailWithError(); };
            interstitialAd.InterstitialAdWillLogImpression = () => { InterstitialAdWillLogImpression(); };
            interstitialAd.InterstitialAdDidClick = () => { InterstitialAdDidClick(); };
            interstitialAd.InterstitialAdWillClose = () => { InterstitialAdWillClose(); };
        }
        else
        {
            // With false, the ad object is disposed outright rather than having its callbacks
            // detached one by one.
            interstitialAd.Dispose();
        }
    }

    //Interstitial callbacks
    private void InterstitialAdDidLoad()
    {
        MnDebug.Log("InterstitialAdDidLoad");
        loadingInterstitial = false;
        readyInterstitial = true;
    }

    private void InterstitialAdDidFailWithError()
    {
        MnDebug.Log("InterstitialAdDidFailWithError");
        loadingInterstitial = false;
        readyInterstitial = false;
    }

    private void InterstitialAdWillLogImpression()
    {
        MnDebug.Log("InterstitialAdWillLogImpression");
    }

    private void InterstitialAdDidClick()
    {
        MnDebug.Log("InterstitialAdDidClick");
    }

    private void InterstitialAdWillClose()
    {
        MnDebug.Log("InterstitialAdWillClose");
        // Only readiness is reset, because loadingInterstitial was already cleared by the load
        // callback; this lets LoadInterstitialAd fetch a fresh ad.
        readyInterstitial = false;
    }
}
