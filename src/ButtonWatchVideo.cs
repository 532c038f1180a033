using UnityEngine;

public class ButtonWatchVideo : MonoBehaviour
{
    void OnClick()
    {
        // Clean runs before the rewarded video is requested.
        MnActions.ins.Clean();
        MnUnity.ins.TryShowRewarded(500);
    }
}
