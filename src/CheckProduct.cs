/*
 * Fires isPurchased when the purchase client reports idProduct as bought, checking whenever the
 * object is enabled and on each MnActions refresh event.
 */
using UnityEngine;
using UnityEngine.Events;

public class CheckProduct : MonoBehaviour
{
	private bool worked;
	public string idProduct;
	public UnityEvent isPurchased;

	public bool oneTime = true;

	private void Start()
	{
		Singleton<MnActions>.ins.onRefresh += OnRefresh;
	}

	private void OnEnable()
	{
		OnRefresh();
	}

	void OnRefresh()
	{
		Debug.Log("OnRefresh");
		Debug.Log("IsProductPurchased: " + UM_InAppPurchaseManager.Client.IsProductPurchased(idProduct));

		// With oneTime set, worked blocks any second invocation after the first success.
		if (oneTime && worked) return;
		if (!UM_InAppPurchaseManager.Client.IsProductPurchased(idProduct)) return;
		worked = true;
		isPurchased.Invoke();
	}

	private void OnDestroy()
	{
		if (Singleton<MnActions>.ins != null)
		{
			Singleton<MnActions>.ins.onRefresh -= OnRefresh;
		}
	}
}
