/*
 * Starts the Facebook login chain that MnFacebook.Login and its callbacks carry on.
 */
using UnityEngine;

public class ButtonLoginFacebook : MonoBehaviour {

    void OnClick () {
        Singleton<MnFacebook>.ins.Login();
    }

}
