/*
 * Only when MnAssets.isCarOK passes, it clears actions, stores StMission.id as the saved next
 * mission, saves that and loads the World scene.
 */
using UnityEngine;

public class ButtonAgain : MonoBehaviour {

    void OnClick() {
        if (!Singleton<MnAssets>.ins.isCarOK())
            return;
        Singleton<MnActions>.ins.Clean();
        Singleton<MnPlayer>.ins.saveMission.nextMission = StMission.id;
        Singleton<MnPlayer>.ins.saveMission.Save();
        Singleton<MnLoader>.ins.LoadLevel("World", true);
    }

}
