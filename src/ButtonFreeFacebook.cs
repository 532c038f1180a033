/*
 * Opens the page MnFacebook.LikePage opens and sets FreeFacebook so UiFrees disables this offer.
 * It then redraws the frees panel and starts AddMoneyLate(0.5, 750).
 */
using UnityEngine;

public class ButtonFreeFacebook : MonoBehaviour {

    void OnClick() {
        Application.OpenURL("fb://page/100000000000000");
        PlayerPrefs.SetInt("FreeFacebook", 1);
        Singleton<MnFrees>.ins.UiFrees(true);
        StartCoroutine(Singleton<MnPlayer>.ins.AddMoneyLate(0.5f, 750));
    }

}
