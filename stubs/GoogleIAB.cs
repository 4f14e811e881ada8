// Stand-in for the Prime31 Google Play billing plug-in (GoogleIAB, GoogleIABManager, GooglePurchase,
// GoogleSkuInfo, Prime31.Utils). There is no store here, so it answers unpaid, half a second later as
// the store's messages arrive: an inventory with no purchases, and a failed purchase. Only a test's
// own call to GoogleIABManager raises a success.
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class GooglePurchase
{
	public string productId;

	public override string ToString () { return productId; }
}

public class GoogleSkuInfo { }

public static class GoogleIAB
{
	public static void init (string publicKey)
	{
		Debug.Log("GoogleIAB: billing set up");
	}

	public static void queryInventory (string[] skus)
	{
		Debug.Log("GoogleIAB: inventory asked for " + string.Join(", ", skus));
		GoogleIABManager.later(() => GoogleIABManager.queryInventorySucceeded(new List<GooglePurchase>(), new List<GoogleSkuInfo>()));
	}

	public static void purchaseProduct (string sku)
	{
		purchaseProduct(sku, "");
	}

	public static void purchaseProduct (string sku, string developerPayload)
	{
		Debug.Log("GoogleIAB: purchase asked for " + sku);
		GoogleIABManager.later(() => GoogleIABManager.purchaseFailed("unpaid: no store here", 1));
	}
}

public class GoogleIABManager : MonoBehaviour
{
	public static event Action<GooglePurchase> purchaseSucceededEvent;
	public static event Action<string, int> purchaseFailedEvent;
	public static event Action<List<GooglePurchase>, List<GoogleSkuInfo>> queryInventorySucceededEvent;
	public static event Action<string> queryInventoryFailedEvent;

	// The store's answers.
	public static void purchaseSucceeded (GooglePurchase purchase)
	{
		Debug.Log("GoogleIABManager: purchase succeeded: " + purchase);
		if (purchaseSucceededEvent != null)
			purchaseSucceededEvent(purchase);
	}

	public static void purchaseFailed (string error, int response)
	{
		Debug.Log("GoogleIABManager: purchase failed: " + error);
		if (purchaseFailedEvent != null)
			purchaseFailedEvent(error, response);
	}

	public static void queryInventorySucceeded (List<GooglePurchase> purchases, List<GoogleSkuInfo> skus)
	{
		Debug.Log("GoogleIABManager: inventory answered with " + purchases.Count + " purchases");
		if (queryInventorySucceededEvent != null)
			queryInventorySucceededEvent(purchases, skus);
	}

	public static void queryInventoryFailed (string error)
	{
		Debug.Log("GoogleIABManager: inventory failed: " + error);
		if (queryInventoryFailedEvent != null)
			queryInventoryFailedEvent(error);
	}

	internal static void later (Action answer)
	{
		GameObject o = GameObject.Find("GoogleIABManager");
		GoogleIABManager manager = o ? o.GetComponent<GoogleIABManager>() : new GameObject("GoogleIABManager").AddComponent<GoogleIABManager>();
		manager.StartCoroutine(afterwards(answer));
	}

	static IEnumerator afterwards (Action answer)
	{
		yield return new WaitForSeconds(0.5f);
		answer();
	}
}

namespace Prime31
{
	public static class Utils
	{
		public static void logObject (object obj)
		{
			List<string> items = new List<string>();
			foreach (object item in (IEnumerable)obj)
				items.Add(item.ToString());
			Debug.Log("[" + string.Join(", ", items) + "]");
		}
	}
}
