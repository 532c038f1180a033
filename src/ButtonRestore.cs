/*
 * Clicking clears UI state through MnActions, replaces MnPurchase's restore callback lists with
 * this button's handlers, starts a restore and shows a waiting popup. When the restore ends, the
 * popup shows the result; on success the player is also saved and refresh listeners run.
 */
using UnityEngine;
using System.Collections.Generic;

public class ButtonRestore : MonoBehaviour {

	void OnClick(){
		Singleton<MnActions>.ins.Clean ();
		RestorePurchase ();
	}

	void RestorePurchase(){
		// Clearing and replacing both lists drops handlers left by any earlier restore.
		Singleton<MnPurchase>.ins.onRestoreSuccess.Clear ();
		List<EventDelegate> onSuccess = new List<EventDelegate> ();
		EventDelegate.Set (onSuccess, () => {
			RestoreSuccess ();
		});
		Singleton<MnPurchase>.ins.onRestoreSuccess = onSuccess;

		Singleton<MnPurchase>.ins.onRestoreFail.Clear ();
		List<EventDelegate> onFail = new List<EventDelegate> ();
		EventDelegate.Set (onFail, () => {
			RestoreFailed ();
		});
		Singleton<MnPurchase>.ins.onRestoreFail = onFail;


		Singleton<MnPurchase>.ins.RestorePuchases ();

		Singleton<MnPopup>.ins.Show (null);
		Singleton<MnPopup>.ins.infoLabel.text = Localization.Get("Waiting");
	}

	void RestoreSuccess(){
		Singleton<MnPopup>.ins.Show (null);
		Singleton<MnPopup>.ins.infoLabel.text = Localization.Get("RestoreSuccessful");
		Singleton<MnPlayer>.ins.Save ();
		Singleton<MnActions>.ins.Refresh ();
	}

	void RestoreFailed(){
		Singleton<MnPopup>.ins.Show (null);
		Singleton<MnPopup>.ins.infoLabel.text = Localization.Get("RestoreFailed");
	}
}
