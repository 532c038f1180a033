/*
 * Clears actions, swaps the top bar from the back button to the garage button and loads the Menu
 * scene, undoing what ButtonGarage did.
 */
using UnityEngine;

public class ButtonBack : MonoBehaviour {

    void OnClick() {
        Singleton<MnActions>.ins.Clean();
        Singleton<MnBarTop>.ins.buttonGarage.SetActive(true);
        Singleton<MnBarTop>.ins.buttonBack.SetActive(false);
        Singleton<MnLoader>.ins.LoadLevel("Menu", true);
    }

}
