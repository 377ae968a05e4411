// Stand-in for the mobile billing plug-in: product data for the ids asked; every purchase answers unpaid on the next
// frame (as the store's dialog answers later) unless a test sets the next one paid.
using System;
using System.Collections.Generic;
using StandIn;

public class Singleton<T> where T : class, new()
{
	static T instance;

	public static T Instance { get { return instance ?? (instance = new T()); } }
}

public class MobileStoreProduct
{
	public string productId;
	public string price;
	public string currencyCode;
}

/// <summary>A completed store transaction (the billing stand-in completes none).</summary>
public class IAPTransaction
{
}

public class MobileStore
{
	/// <summary>The currency the products are listed in.</summary>
	public static string CurrencyCode = "USD";

	static bool nextPurchasePaid;

	static MobileStore()
	{
		UnityEngine.EngineLoop.resetting += () => nextPurchasePaid = false;
	}

	/// <summary>For tests only: the next purchase answers paid.</summary>
	public static void TestSetNextPurchasePaid()
	{
		nextPurchasePaid = true;
	}

	public void RequestProductData(string[] productIds, Action<List<MobileStoreProduct>> callback)
	{
		List<MobileStoreProduct> list = new List<MobileStoreProduct>();
		foreach (string id in productIds)
			list.Add(new MobileStoreProduct { productId = id, price = PriceOf(id), currencyCode = CurrencyCode });
		callback(list);
	}

	/// <summary>Each product's own price, made from its id: 0.99 to 19.99.</summary>
	static string PriceOf(string productId)
	{
		int units = 0;
		foreach (char c in productId)
			units = (units * 31 + c) % 20;
		return units + ".99";
	}

	/// <summary>Answers (success, error, isValid).</summary>
	public void PurchaseProduct(string productId, Action<bool, string, bool> callback)
	{
		bool paid = nextPurchasePaid;
		nextPurchasePaid = false;
		if (paid)
			Deferred.Post(() => callback(true, null, true));
		else
			Deferred.Post(() => callback(false, "unpaid", false));
	}
}
