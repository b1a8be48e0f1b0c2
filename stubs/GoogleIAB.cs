// Stand-in for the Google Play billing plug-in (GoogleIAB, GoogleIABManager, GooglePurchase,
// GoogleSkuInfo, Prime31.Utils). It answers unpaid, on the next frame: a query finds no purchases,
// a purchase fails. Only a test's own code may fill owned or approved.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;

public static class GoogleIAB
{
	/// <summary>Set only by tests: skus that the query reports as bought.</summary>
	public static string[] owned = new string[0];
	/// <summary>Set only by tests: skus whose purchase succeeds.</summary>
	public static string[] approved = new string[0];

	public static void init(string publicKey) { Host.Print("GoogleIAB.init"); }

	public static void queryInventory(string[] skus)
	{
		Host.Print("GoogleIAB.queryInventory " + string.Join(", ", skus));
		Host.Later(delegate { GoogleIABManager.Queried(skus); });
	}

	public static void purchaseProduct(string sku, string developerPayload)
	{
		Host.Print("GoogleIAB.purchaseProduct " + sku);
		Host.Later(delegate { GoogleIABManager.Purchased(sku); });
	}
}

public static class GoogleIABManager
{
	public static event Action<GooglePurchase> purchaseSucceededEvent;
	public static event Action<string> purchaseFailedEvent;
	public static event Action<List<GooglePurchase>, List<GoogleSkuInfo>> queryInventorySucceededEvent;
	public static event Action<string> queryInventoryFailedEvent;

	internal static void Queried(string[] skus)
	{
		if (queryInventorySucceededEvent != null)
			queryInventorySucceededEvent(skus.Where(GoogleIAB.owned.Contains).Select(s => new GooglePurchase { productId = s }).ToList(),
				skus.Select(s => new GoogleSkuInfo { productId = s }).ToList());
	}

	internal static void Purchased(string sku)
	{
		if (!GoogleIAB.approved.Contains(sku))
		{
			Host.Print("GoogleIAB purchase failed, unpaid: " + sku);
			if (purchaseFailedEvent != null) purchaseFailedEvent("unpaid: " + sku);
		}
		else if (purchaseSucceededEvent != null) purchaseSucceededEvent(new GooglePurchase { productId = sku });
	}
}

public class GooglePurchase
{
	public string productId;
	public override string ToString() { return "purchase " + productId; }
}

public class GoogleSkuInfo
{
	public string productId;
	public override string ToString() { return "sku " + productId; }
}

namespace Prime31
{
	public static class Utils
	{
		/// <summary>Logs a list item by item, anything else whole.</summary>
		public static void logObject(object obj)
		{
			IEnumerable items = obj as IEnumerable;
			if (items == null || obj is string) Debug.Log(obj);
			else foreach (object item in items) Debug.Log(item);
		}
	}
}
