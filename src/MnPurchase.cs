/*
 * Wraps the UM_InAppPurchaseManager client. Setup connects once and stores the result in a static
 * flag. Purchases and restores subscribe a handler before calling the client, and each handler
 * unsubscribes itself. The purchase and restore handlers run the matching EventDelegate list,
 * which callers fill beforehand, as ButtonRestore does for restores.
 */
using UnityEngine;
using System.Collections.Generic;

public class MnPurchase : Singleton<MnPurchase>
{
	public static bool isConnected;
	public List<EventDelegate> onSuccess = new List<EventDelegate>();
	public List<EventDelegate> onFail = new List<EventDelegate>();
	public List<EventDelegate> onRestoreSuccess = new List<EventDelegate>();
	public List<EventDelegate> onRestoreFail = new List<EventDelegate>();

	public static bool isAmazon = false;

	void Awake ()
	{
		base.Awake ();
	}

	void Start ()
	{
		Setup ();
	}

	public void Setup(){
		// isConnected is static, so after one successful connection later calls return early. A
		// failed connect leaves it false, so Setup can try again.
		if (isConnected)
			return;

		UM_InAppPurchaseManager.Client.OnServiceConnected += OnBillingConnectFinishedAction;
		UM_InAppPurchaseManager.Client.Connect();
	}

	void OnBillingConnectFinishedAction(UM_BillingConnectionResult result) {
		UM_InAppPurchaseManager.Client.OnServiceConnected -= OnBillingConnectFinishedAction;

		isConnected = result.isSuccess;

		if(result.isSuccess) {
			MnDebug.Log("OnBillingConnectFinishedAction True");
		} else {
			MnDebug.Log("OnBillingConnectFinishedAction False");
		}
	}

	public void PurchaseItem(string product)
	{
		if (isConnected) {
			MnDebug.Log("PurchaseItem: " + product);
			UM_InAppPurchaseManager.Client.OnPurchaseFinished += OnPurchaseFlowFinishedAction;
			UM_InAppPurchaseManager.Client.Purchase(product);
		} else {
			// Without a connection no purchase is attempted: a reconnect is started and onFail
			// runs at once.
			MnDebug.Log("Init");
			Setup ();
			EventDelegate.Execute (onFail);
		}
	}

	void OnPurchaseFlowFinishedAction(UM_PurchaseResult result) {
		// Removing itself first means each purchase's subscription fires only once.
		UM_InAppPurchaseManager.Client.OnPurchaseFinished -= OnPurchaseFlowFinishedAction;

		if(result.isSuccess) {
			EventDelegate.Execute (onSuccess);
		} else {
			EventDelegate.Execute (onFail);
		}
		MnDebug.Log("Product " + result.product.id + result.isSuccess);
	}

    public void RestorePuchases()
	{
		UM_InAppPurchaseManager.Client.OnRestoreFinished += OnPurchasesRestoreFinishedAction;
		UM_InAppPurchaseManager.Client.RestorePurchases();
	}


	void OnPurchasesRestoreFinishedAction(UM_BaseResult result) {
		UM_InAppPurchaseManager.Client.OnRestoreFinished -= OnPurchasesRestoreFinishedAction;

		if(result.IsSucceeded) {
			EventDelegate.Execute (onRestoreSuccess);
		} else {
			EventDelegate.Execute (onRestoreFail);
		}

	}




}
