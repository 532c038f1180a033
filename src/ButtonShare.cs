/*
 * Does the same Twitter share and AddMoneyLate(0.5, 1000) as ButtonFreeTwitter, without setting
 * FreeTwitter or touching the frees panel.
 */
using UnityEngine;

public class ButtonShare : MonoBehaviour {

    public void OnClick() {
        UM_ShareUtility.TwitterShare(string.Format(Localization.Get("IAmPlaying01"), "#TruckSimulator2017", "http://truckgame.example/ts"));
        StartCoroutine(Singleton<MnPlayer>.ins.AddMoneyLate(0.5f, 1000));
    }

}
