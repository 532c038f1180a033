/*
 * Clears actions, shows the back button in place of the garage button and loads the Garage scene;
 * ButtonBack reverses this.
 */
using UnityEngine;

public class ButtonGarage : MonoBehaviour {

    void OnClick() {
        Singleton<MnActions>.ins.Clean();
        Singleton<MnBarTop>.ins.buttonGarage.SetActive(false);
        Singleton<MnBarTop>.ins.buttonBack.SetActive(true);
        Singleton<MnLoader>.ins.LoadLevel("Garage", true);
    }

}
