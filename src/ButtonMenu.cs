/*
 * Loads the Menu scene; unlike ButtonBack, it leaves actions and the top-bar buttons as they are.
 */
using UnityEngine;

public class ButtonMenu : MonoBehaviour {

    void OnClick() {
        Singleton<MnLoader>.ins.LoadLevel("Menu", true);
    }

}
