// Stands in for the Prime31 Google billing plugin, a billing service that can't be had here. It
// answers unpaid: a purchase fails and the inventory holds no purchase and no price, unless a test's
// own call sets a price, an owned product or a paid purchase.
using System;
using System.Collections.Generic;
using System.Linq;

public class GooglePurchase
{
	public string productId;
}

public class GoogleSkuInfo
{
	public string productId;
	public string price;
}

public static class GoogleIABManager
{
	public static Action billingSupportedEvent;
	public static Action<string> billingNotSupportedEvent;
	public static Action<GooglePurchase> purchaseSucceededEvent;
	public static Action<string, int> purchaseFailedEvent;
	public static Action<List<GooglePurchase>, List<GoogleSkuInfo>> queryInventorySucceededEvent;
	public static Action<string> queryInventoryFailedEvent;
	public static Action<GooglePurchase> consumePurchaseSucceededEvent;
	public static Action<string> consumePurchaseFailedEvent;
}

public static class GoogleIAB
{
	/// <summary>Test side: prices by product id, products owned, and whether a purchase is paid.</summary>
	public static Dictionary<string, string> prices = new Dictionary<string, string>();
	public static List<string> owned = new List<string>();
	public static bool paid;
	/// <summary>The products whose purchase was started.</summary>
	public static List<string> purchasesStarted = new List<string>();

	public static void init(string publicKey) { }

	public static void queryInventory(string[] skus)
	{
		List<GooglePurchase> purchases = skus.Where(owned.Contains).Select(s => new GooglePurchase { productId = s }).ToList();
		List<GoogleSkuInfo> infos = skus.Where(prices.ContainsKey).Select(s => new GoogleSkuInfo { productId = s, price = prices[s] }).ToList();
		GoogleIABManager.queryInventorySucceededEvent?.Invoke(purchases, infos);
	}

	public static void consumeProduct(string sku)
	{
		if (owned.Remove(sku))
			GoogleIABManager.consumePurchaseSucceededEvent?.Invoke(new GooglePurchase { productId = sku });
		else
			GoogleIABManager.consumePurchaseFailedEvent?.Invoke("not owned: " + sku);
	}

	public static void purchaseProduct(string sku)
	{
		purchasesStarted.Add(sku);
		if (paid)
			GoogleIABManager.purchaseSucceededEvent?.Invoke(new GooglePurchase { productId = sku });
		else
			GoogleIABManager.purchaseFailedEvent?.Invoke("unpaid", 1);
	}

	/// <summary>Test side: unpaid, nothing owned or priced, no subscribers.</summary>
	public static void Reset()
	{
		prices.Clear();
		owned.Clear();
		purchasesStarted.Clear();
		paid = false;
		GoogleIABManager.billingSupportedEvent = null;
		GoogleIABManager.billingNotSupportedEvent = null;
		GoogleIABManager.purchaseSucceededEvent = null;
		GoogleIABManager.purchaseFailedEvent = null;
		GoogleIABManager.queryInventorySucceededEvent = null;
		GoogleIABManager.queryInventoryFailedEvent = null;
		GoogleIABManager.consumePurchaseSucceededEvent = null;
		GoogleIABManager.consumePurchaseFailedEvent = null;
	}
}
