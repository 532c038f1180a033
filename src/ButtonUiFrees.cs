/*
 * Clears actions, then opens the frees panel, which rechecks which free offers stay clickable.
 */
using UnityEngine;

public class ButtonUiFrees : MonoBehaviour {

    void OnClick() {
        Singleton<MnActions>.ins.Clean();
        Singleton<MnFrees>.ins.UiFrees(true);
    }

}
