/*
 * Shows or hides the free-reward panel. Each call enables the Facebook and Twitter offer colliders
 * only while their PlayerPrefs flag is still 0.
 */
using UnityEngine;

public class MnFrees : Singleton<MnFrees> {

    public GameObject uiFrees;
    public Collider freeFacebook;
    public Collider freeTwitter;

    public void UiFrees(bool value) {
        // Deactivating first means a true value re-enables the panel even when it is already
        // shown.
        uiFrees.SetActive(false);
        freeFacebook.enabled = PlayerPrefs.GetInt("FreeFacebook", 0) == 0;
        freeTwitter.enabled = PlayerPrefs.GetInt("FreeTwitter", 0) == 0;
        uiFrees.SetActive(value);
    }

}
