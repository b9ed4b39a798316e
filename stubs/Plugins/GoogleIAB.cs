// Stand-in for the Google Play billing plugin (GoogleIAB and its manager). Billing is not rebuilt: every
// purchase answers unpaid and every inventory holds no purchase, each on a later frame. Only a test's own call
// to purchaseSucceeded or queryInventorySucceeded raises a success, as the Java side would.
using System;
using System.Collections.Generic;
using UnityEngine;

public class GooglePurchase
{
	public string productId;
	public override string ToString() { return "GooglePurchase " + productId; }
}

public class GoogleSkuInfo { }

public static class GoogleIAB
{
	public static void init(string publicKey) { Debug.Log("GoogleIAB.init"); }

	public static void queryInventory(string[] skus)
	{
		Debug.Log("GoogleIAB.queryInventory(" + skus.Length + " skus)");
		GoogleIABManager.later(() => GoogleIABManager.queryInventorySucceeded());
	}

	public static void purchaseProduct(string sku, string developerPayload)
	{
		Debug.Log("GoogleIAB.purchaseProduct(" + sku + ")");
		GoogleIABManager.later(() => GoogleIABManager.purchaseFailedEvent?.Invoke("unpaid: billing is not available here", 3));
	}
}

public class GoogleIABManager : MonoBehaviour
{
	public static Action<GooglePurchase> purchaseSucceededEvent;
	public static Action<string, int> purchaseFailedEvent;
	public static Action<List<GooglePurchase>, List<GoogleSkuInfo>> queryInventorySucceededEvent;
	public static Action<string> queryInventoryFailedEvent;

	static GoogleIABManager mee;
	readonly List<(int frame, Action answer)> answers = new List<(int, Action)>();

	internal static void later(Action answer)
	{
		if (!mee)
		{
			GameObject go = new GameObject("GoogleIABManager");
			DontDestroyOnLoad(go);
			mee = go.AddComponent<GoogleIABManager>();
		}
		mee.answers.Add((Time.frameCount, answer));
	}

	void Update()
	{
		// Only what was asked in an earlier frame is answered now.
		List<(int frame, Action answer)> now = answers.FindAll(a => a.frame < Time.frameCount);
		answers.RemoveAll(a => a.frame < Time.frameCount);
		foreach ((int frame, Action answer) a in now) a.answer();
	}

	public static void purchaseSucceeded(string productId)
	{
		purchaseSucceededEvent?.Invoke(new GooglePurchase { productId = productId });
	}

	public static void queryInventorySucceeded(params string[] productIds)
	{
		List<GooglePurchase> purchases = new List<GooglePurchase>();
		foreach (string id in productIds) purchases.Add(new GooglePurchase { productId = id });
		queryInventorySucceededEvent?.Invoke(purchases, new List<GoogleSkuInfo>());
	}
}

namespace Prime31
{
	public static class Utils
	{
		public static void logObject(object obj)
		{
			Debug.Log(obj is System.Collections.IEnumerable list ? "[" + string.Join(", ", (IEnumerable<object>)list) + "]" : obj + "");
		}
	}
}
