using UnityEngine;
/*
 * Manage OnRefresh Events in game, when actions toggled, will notice ui to refresh
 * For example: in shop (purchased item, chosen item), use action to tells all widgets updates
 * 
 */

public class MnActions : Singleton<MnActions> {

	/// <summary>
	/// Empty default handlers keep the events non-null, so raising them works with no subscribers.
	/// </summary>
	public event System.Action onRefresh = delegate { };
	public event System.Action onClean = delegate { };

	public void Refresh()
	{
		if (onRefresh != null) {
			onRefresh ();
			Debug.Log ("onRefresh");
		}
	}

	public void Clean()
	{
		if (onClean != null) {
			onClean ();
		}
	}
}
