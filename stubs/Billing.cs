// Stand-in for the in-app billing plugin (UM_InAppPurchaseManager): no store is reached. It answers unpaid: a purchase
// finishes unsuccessful and no product is owned, unless a test's own call marks a product paid (MarkPaid). Restore
// succeeds only when connected. Prices come from the product list that the host fills, as the plugin's settings would.
using System;
using System.Collections.Generic;
using UnityEngine;

public class UM_BaseResult { public bool IsSucceeded; }

public class UM_BillingConnectionResult { public bool isSuccess; }

public class UM_PurchaseResult
{
    public bool isSuccess;
    public UM_InAppProduct product;
}

public class UM_InAppProduct
{
    public string id;
    public string LocalizedPrice;
}

public class UM_InAppPurchaseManager
{
    public static UM_InAppPurchaseManager Client = new UM_InAppPurchaseManager();
    public static List<UM_InAppProduct> products = new List<UM_InAppProduct>();
    public event Action<UM_BillingConnectionResult> OnServiceConnected;
    public event Action<UM_PurchaseResult> OnPurchaseFinished;
    public event Action<UM_BaseResult> OnRestoreFinished;
    readonly HashSet<string> paid = new HashSet<string>();
    bool connected;

    public static UM_InAppProduct GetProductById(string id) => products.Find(p => p.id == id);

    public void Connect()
    {
        Debug.Log("Billing: Connect");
        Host.Later(() => { connected = true; OnServiceConnected?.Invoke(new UM_BillingConnectionResult { isSuccess = true }); });
    }

    public void Purchase(string id)
    {
        Debug.Log("Billing: Purchase " + id);
        Host.Later(() => OnPurchaseFinished?.Invoke(new UM_PurchaseResult { isSuccess = paid.Contains(id), product = GetProductById(id) }));
    }

    public bool IsProductPurchased(string id) => paid.Contains(id);

    public void RestorePurchases()
    {
        Debug.Log("Billing: RestorePurchases");
        Host.Later(() => OnRestoreFinished?.Invoke(new UM_BaseResult { IsSucceeded = connected }));
    }

    // For a test's own call only: nothing in the game or the example marks a product paid.
    public void MarkPaid(string id) => paid.Add(id);
}
