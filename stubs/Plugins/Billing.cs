// Stand-in for Prime31's Google IAB plug-in and its IAP combo: the store answers unpaid. Product
// data comes back empty and every purchase fails.
using System;
using System.Collections.Generic;
using UnityEngine;

public class GooglePurchase { public string productId; }
public class GoogleSkuInfo { public string productId; public string price; }

public class IAPProduct
{
	public string productId;
	public string price;
	public string currencyCode;
}

public static class GoogleIABManager
{
	public static event Action billingSupportedEvent;
	public static event Action<string> billingNotSupportedEvent;
	public static event Action<List<GooglePurchase>, List<GoogleSkuInfo>> queryInventorySucceededEvent;
	public static event Action<string> queryInventoryFailedEvent;
}

public static class GoogleIAB
{
	/// <summary>
	/// Only logs: neither queryInventorySucceededEvent nor queryInventoryFailedEvent is ever
	/// raised, whereas the plug-in answers with one of them.
	/// </summary>
	public static void queryInventory(string[] skus) { Debug.Log("[GoogleIAB] queryInventory " + skus.Length); }
}

public static class IAP
{
	public static void init(string androidPublicKey) { Debug.Log("[IAP] init"); }

	public static void requestProductData(string[] iosProductIdentifiers, string[] androidSkus, Action<List<IAPProduct>> completionHandler)
	{
		Host.Post(() => completionHandler(new List<IAPProduct>()));
	}

	public static void purchaseConsumableProduct(string productId, Action<bool, string> completionHandler)
	{
		Refuse(productId, completionHandler);
	}

	public static void purchaseNonconsumableProduct(string productId, Action<bool, string> completionHandler)
	{
		Refuse(productId, completionHandler);
	}

	static void Refuse(string productId, Action<bool, string> completionHandler)
	{
		Debug.Log("[IAP] purchase of " + productId + " refused: no billing here");
		Host.Post(() => completionHandler(false, "billing unavailable"));
	}
}
