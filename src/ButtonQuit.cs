/*
 * Its OnClick body is empty, so clicking it changes nothing.
 */
using UnityEngine;

public class ButtonQuit : MonoBehaviour {

    void OnClick() {
    }

}
