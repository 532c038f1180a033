/*
 * Owns the top bar. On Start it subscribes to MnActions.onRefresh and triggers one Refresh, so the
 * cash label shows savePlayer.cash at once. It rewrites the label on each later refresh and
 * unsubscribes on destroy.
 */
using UnityEngine;

public class MnBarTop : Singleton<MnBarTop> {

    public UILabel textCash;
    public GameObject buttonBack;
    public GameObject buttonGarage;
    public TweenAlpha tweenAlpha;

    void Start() {
        Singleton<MnActions>.ins.onRefresh += OnRefresh;
        Singleton<MnActions>.ins.Refresh();
    }

    void OnRefresh() {
        textCash.text = Singleton<MnPlayer>.ins.savePlayer.cash.ToString();
    }

    public void SetGarageButton(bool value) {
        buttonGarage.SetActive(value);
        // Keeps the pair opposite, the same swap that ButtonBack and ButtonGarage do by hand.
        buttonBack.SetActive(!value);
    }

    void OnDestroy() {
        if (Singleton<MnActions>.ins != null)
            Singleton<MnActions>.ins.onRefresh -= OnRefresh;
    }

}
