/*
 * Shares the localized IAmPlaying01 text on Twitter and sets FreeTwitter so UiFrees disables this
 * offer. It then redraws the frees panel and starts AddMoneyLate(0.5, 1000).
 */
using UnityEngine;

public class ButtonFreeTwitter : MonoBehaviour {

    void OnClick() {
        UM_ShareUtility.TwitterShare(string.Format(Localization.Get("IAmPlaying01"), "#TruckSimulator2017", "http://truckgame.example/ts"));
        PlayerPrefs.SetInt("FreeTwitter", 1);
        Singleton<MnFrees>.ins.UiFrees(true);
        StartCoroutine(Singleton<MnPlayer>.ins.AddMoneyLate(0.5f, 1000));
    }

}
