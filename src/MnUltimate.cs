/*
 * Tracks interstitial availability through the static UM_AdManager API and its events. Start
 * subscribes the handlers and initializes the manager only if needed. LoadInterstitialAd requests
 * an ad only when none is cached or loading, and the loaded and failed events update the two
 * flags. ShowInterstitialAd shows only a ready ad, and the closed event clears readiness for the
 * next load. OnDestroy unsubscribes, since static events would otherwise keep referencing this
 * component.
 */
using UnityEngine;

public class MnUltimate : Singleton<MnUltimate>
{
    [System.NonSerialized]
    public bool readyInterstitial;
    [System.NonSerialized]
    private bool loadingInterstitial;

    void Start()
    {
        Init();
    }

    void OnDestroy()
    {
        RegisterCallbacks(false);
    }

    public void LoadInterstitialAdLate(float value)
    {
        MnDebug.Log("LoadInterstitialAdLate");
        // Invoke calls LoadInterstitialAd by its name string after value seconds, so renaming that
        // method silently breaks this call.
        Invoke("LoadInterstitialAd", value);
    }

    public void LoadInterstitialAd()
    {
        // This guard and the next one prevent overlapping requests while an ad is cached or a load
        // is pending.
        if (readyInterstitial) return;
        if (loadingInterstitial) return;
        MnDebug.Log("LoadInterstitialAd");
        loadingInterstitial = true;        
        UM_AdManager.LoadInterstitialAd();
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
        AudioListener.pause = true;
        UM_AdManager.ShowInterstitialAd();
    }

    private void Init()
    {
        // Handlers are attached before Init, so events raised during initialization reach them,
        // and also when the manager is already initialized.
        RegisterCallbacks(true);
        // Skips initialization when the manager has already been started elsewhere, while the
        // handlers above stay attached either way.
        if (UM_AdManager.IsInited) return;
        MnDebug.Log("UM_AdManager.Init");
        UM_AdManager.Init();
    }

    private void RegisterCallbacks(bool value)
    {
        if (value)
        {
            UM_AdManager.OnInterstitialLoaded += HandleOnInterstitialLoaded;
            UM_AdManager.OnInterstitialLoadFail += HandleOnInterstitialLoadFail;
            UM_AdManager.OnInterstitialClosed += HandleOnInterstitialClosed;
        }
        else
        {
            // Removes the references that the static events hold to this component, so handlers
            // never run on a destroyed object.
            UM_AdManager.OnInterstitialLoaded -= HandleOnInterstitialLoaded;
            UM_AdManager.OnInterstitialLoadFail -= HandleOnInterstitialLoadFail;
            UM_AdManager.OnInterstitialClosed -= HandleOnInterstitialClosed;
        }
    }

    void HandleOnInterstitialClosed()
    {
        MnDebug.Log("HandleOnInterstitialClosed");
        // Only readiness is cleared, because loadingInterstitial was already reset when the ad
        // loaded.
        readyInterstitial = false;
    }


    void HandleOnInterstitialLoadFail()
    {
        MnDebug.Log("HandleOnInterstitialLoadFail");
        loadingInterstitial = false;
        readyInterstitial = false;        
    }

    void HandleOnInterstitialLoaded() {
        MnDebug.Log("HandleOnInterstitialLoaded");
        loadingInterstitial = false;
        readyInterstitial = true;
    }
}
