/*
 * Fetches store prices, merges them into the game's store items, loads promotional asset bundles
 * and runs purchases one at a time. GetGameProducts asks MobileStore for product data and stores
 * the result in Game.Instance.GameProducts. ILoadProducts waits until that list is non-empty,
 * copies prices onto the matching InAppPurchaseStoreItems, starts bundle loading once onboarding
 * is complete, then calls its callback. Awake counts launches in PlayerPrefs, and
 * ILoadAssetBundles uses that count with activePackId to rotate which bundle is shown as a popup.
 * A purchase keeps its callback and product in fields until purchaseFailed or purchaseSuccess
 * handles the store's answer.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using System;
using System.Text.RegularExpressions;
using I2.Loc;

public class IAPStoreManager: MonoBehaviour
{
	/// <summary>
	/// Set in Awake, so the most recently awakened instance is the one returned.
	/// </summary>
	public static IAPStoreManager Instance = null;
	
	/// <summary>
	/// Arguments are (succeeded, failed, product, transaction); both calls in this class pass null
	/// as the transaction.
	/// </summary>
	private System.Action<bool, bool, IAPStoreProduct, IAPTransaction> m_PurchaseCallback;
	private IAPStoreProduct m_ProductAwaitingPurchase;
	private bool m_IsTransactionInProgress;

	public List<IAPStoreProduct> assetBundlePacks = new List<IAPStoreProduct>();

	private bool m_ProductsLoadedFromStore;
	public enum Stores
	{
		GoogleIOS,
		OneStore,
		NAVER,
		GoogleKoreea
	}

	public string currencyCode = string.Empty;

	[HideInInspector]
	public bool LoadAssetBundlesFinished = false;

	public bool ProductsLoadedFromStore
	{
		get
		{
			return m_ProductsLoadedFromStore;
		}
	}

	public bool IsTransactionInProgress
	{
		get
		{
			return m_IsTransactionInProgress;
		}
	}

	public void Awake()
	{
		Instance = this;
		
		// On first launch both keys start at 0, and the counter is then incremented, so the first
		// launch stores 1 and the second stores 2.
		bool prefskeyExists = PlayerPrefs.HasKey("showAssetBundlePack");
		if (!prefskeyExists)
		{
			PlayerPrefs.SetInt("showAssetBundlePack", 0);
			PlayerPrefs.Save();
		}
		if (!prefskeyExists)
		{
			PlayerPrefs.SetInt("activePackId", 0);
			PlayerPrefs.Save();
		}
		int launchCount = PlayerPrefs.GetInt("showAssetBundlePack");
		PlayerPrefs.SetInt("showAssetBundlePack",++launchCount);
		PlayerPrefs.Save();
	}

	public static void SetUpDeployStore()
	{

	}

	public static void Init()
	{

	}

	#region AssetBundles
	public void LoadAssetBundles()
	{
		try
		{
			// The try only covers code that runs synchronously inside StartCoroutine, which is the
			// part before the coroutine's first yield.
			StartCoroutine(
				ILoadAssetBundles()
			);
		}
		catch
		{
			Debug.LogError("problem --- loading asset bundle");
		}
	}

	private IEnumerator ILoadAssetBundles()
	{
		yield return new WaitForSeconds(2f);//wait for IAPManager to get Loaded
		int launchCount = PlayerPrefs.GetInt("showAssetBundlePack");
		int activePack = PlayerPrefs.GetInt("activePackId");
		bool isShowTime;
		// Mode 2 shows a popup on every launch; otherwise it shows on even counts, e.g. launch
		// count 4 shows and 5 does not.
		if (Game.Instance.PromosDisplayMode == 2) {
			isShowTime = true;
		} else {
			isShowTime = (launchCount % 2 == 0);
		}

		while (!BundleManager.Instance.isReady)
		{
			yield return null;
		}

		// Rebuilt on each run and filled by ILoadAssetBundle in bundle order.
		assetBundlePacks = new List<IAPStoreProduct>();
		var bundles =
			Game.Instance.InAppPurchaseStoreItems.FindAll(
				x => (x as IAPStoreProductAssetBundle) != null
			);

		if (!Game.Instance.IsCityBackgroundLoaded)
		{
			StartCoroutine(GameManager.Instance.LoadCityBackgrounds());
		}

		for (int i = 0; i < bundles.Count; ++i)
		{
			yield return new WaitForSeconds(1f);
			// Bundles load one after another with a one-second pause before each, because yielding
			// on the inner coroutine waits for it to finish.
			yield return StartCoroutine(
				ILoadAssetBundle(
					bundles[i] as IAPStoreProductAssetBundle, 
				    i == activePack && isShowTime
				)
			);
		}

		// Wraps the popup index, e.g. with 3 bundles and activePack 2 the next is 0; with no
		// bundles it is 0.
		int nextPack = bundles.Count > 0 ? ++activePack % bundles.Count : 0;
		
		// The index advances only on launches that were due a popup, so the next due launch shows
		// the following pack.
		if(isShowTime)
		{
			PlayerPrefs.SetInt("activePackId", nextPack);
			PlayerPrefs.Save();
		}
		yield return new WaitForEndOfFrame();
	}

	IEnumerator HideDailyRewardsWindow()
	{
		yield return new WaitForEndOfFrame();
		NGUITools.SetActive(GameManager.Instance.uiWindows.dailyRewardsModal.cachedGameObject, false);
	}

	private IEnumerator ILoadAssetBundle(IAPStoreProductAssetBundle sp, bool willDisplayAsPopup)
	{		
		if (string.IsNullOrEmpty(sp.BundleName))
		{
			Debug.LogError("No asset bunde name defined");
			yield break;
		}
		// LoadBundle returns true when the bundle is already loaded; otherwise this polls every
		// frame until the bundle manager reports it loaded.
		bool isBundleAlreadyLoaded = BundleManager.Instance.LoadBundle(sp.BundleName);
		if (isBundleAlreadyLoaded)
		{
			Debug.LogError("Asset bundle is already loaded");
		}
		else
		{
			while (!BundleManager.Instance.IsBundleLoaded(sp.BundleName))
			{
				yield return null;
			}
		}
		
		if (willDisplayAsPopup)
		{
			GameManager.Instance.uiScripts.uiPromoDisplay.ShowPromoPack(sp.BundleName, sp);
		}
		
		// Bundles with an empty name exit earlier and are never added.
		assetBundlePacks.Add(sp);
    }
	#endregion
	public void GetGameProducts()
	{
		var iapIds = Game.Instance.GameStorePacks.ToArray();
		Debug.Log("iap>Product list sent: " + iapIds.Length);

		// The callback runs asynchronously; the currency comes from the first product only, and a
		// null list leaves GameProducts untouched.
		Singleton<MobileStore>.Instance.RequestProductData(iapIds, productList =>
		{
			if (productList != null)
			{
				Debug.Log("iap --> Product list received: " + productList.Count);
				if (productList.Count > 0)
				{
					Debug.Log("iap --> Currency code: "+ productList[0].currencyCode) ;
					currencyCode = productList[0].currencyCode;
					
					MobileAppTrackerHandler.TrackCurrencyCode(currencyCode);
				}
				Game.Instance.GameProducts = productList;
			}
		});
	}
	
	#region Sending To Server and Loading Products


	public void LoadProducts(System.Action callback, bool shouldValidateTransaction = true)
	{ 
		StartCoroutine(ILoadProducts(callback, shouldValidateTransaction));
	}

	public IEnumerator ILoadProducts(System.Action callback, bool shouldValidateTransaction = true)
	{
		// Depends on GetGameProducts having filled GameProducts; until then this polls every
		// frame.
		while (Game.Instance.GameProducts.Count == 0)
		{
			yield return null;
		}

		// Cleared so ProductsLoadedFromStore reads false while prices are being merged.
		m_ProductsLoadedFromStore = false;

		var storeProductIds = new string[Game.Instance.InAppPurchaseStoreItems.Count];
		int i = 0;
		string ids = string.Empty;
		foreach (var prod in Game.Instance.InAppPurchaseStoreItems)
		{
			storeProductIds[i++] = prod.ProductId;
			ids = ids + prod.ProductId + " ";
		}
		Debug.Log("iap>" + " .......... " + "List of backend ids sent: " + ids);

		bool to_set_currency = false;
		// Just to save some space we merge info from json objects with store into same object ( IAPStoreProduct )
		foreach (var prod in Game.Instance.GameProducts)
		{
			foreach (var sp in Game.Instance.InAppPurchaseStoreItems)
			{
				// Store items with no matching store product keep their previous Price.
				if (sp.ProductId == prod.productId)
				{
					if (to_set_currency) {
						sp.Price = prod.price;
						sp.Price = sp.Price + " " + prod.currencyCode;
					} else if (LocalizationManager.IsRight2Left) {
						// Splits the price for right-to-left languages into digits/dots and the
						// remaining symbol, e.g. "$4.99" becomes the fixed symbol, a space, then
						// "4.99".
						string currency_num = Regex.Replace(prod.price, "[^0-9.]", "").Trim();
						string currency_symbol = LocalizationManager.ApplyRTLfix(Regex.Replace(prod.price, "[0-9.]", "").Trim());
						sp.Price = currency_symbol + " " + currency_num;
					} else {
						sp.Price = prod.price;
					}
				}
			}
		}

		if(shouldValidateTransaction)
		{ }

		// Promotional bundles are loaded only after onboarding is complete.
		if (UIOnboarding.IsOnboardCompleted())
		{
			LoadAssetBundles();
		}

		m_ProductsLoadedFromStore = true;

		if(callback != null)
			callback();
		
		GameManager.Instance.uiScripts.store.products.UpdateView();
	}
	#endregion
	#region Purchases


	public void PurchaseProduct(IAPStoreProduct _prod, System.Action<bool, bool, IAPStoreProduct, IAPTransaction> _callback)
	{
		// A call made while another purchase is pending is ignored, and its callback is not fired.
		if (m_IsTransactionInProgress) return;

		m_IsTransactionInProgress = true;

		m_PurchaseCallback = _callback;
		m_ProductAwaitingPurchase = _prod;

		// A store failure and an invalid result both go to purchaseFailed.
		Singleton<MobileStore>.Instance.PurchaseProduct(_prod.ProductId, (_purchaseSuccess, _errorMessage, _isValid) => {
			
			if (!_purchaseSuccess)
			{
				purchaseFailed();
				return;
			}
			
			if (!_isValid)
			{
				purchaseFailed();
				return;
			}
			
			purchaseSuccess();
		});
	}

	void purchaseFailed()
	{
		// Unique offers and subscriptions become purchasable again; the callback and product
		// fields stay set until the next PurchaseProduct overwrites them.
		m_PurchaseCallback.Fire(false, true, m_ProductAwaitingPurchase, null);
		if(m_ProductAwaitingPurchase.IsUniqueOffer || m_ProductAwaitingPurchase.Type == IAPStoreProduct.PackType.Subscription)
			m_ProductAwaitingPurchase.IsAvailable = true;
		m_IsTransactionInProgress = false;
	}
	
	void purchaseSuccess()
	{
		m_PurchaseCallback.Fire(true, false, m_ProductAwaitingPurchase, null);
		// Setting IsAvailable raises IAPStoreProduct.offerStatusChanged after the callback has
		// already run.
		if(m_ProductAwaitingPurchase.IsUniqueOffer || m_ProductAwaitingPurchase.Type == IAPStoreProduct.PackType.Subscription)
			m_ProductAwaitingPurchase.IsAvailable = false;
		m_IsTransactionInProgress = false;
		m_PurchaseCallback = null;
		m_ProductAwaitingPurchase = null;
		
		// Closes the product details window if it is open.
		if (GameManager.Instance.uiScripts.store.productDetails.gameObject.activeSelf)
			UIWindow.GoBack();		
	}

	/// <summary>
	/// Completes with true only when the server answers code 200.
	/// </summary>
	private IEnumerator validateFBPurchaseIenum(string _paymentId, System.Action<bool> _onCompletion)
	{
		
		Response response = new Response();
		yield return StartCoroutine(RequestManager.Instance.ValidateFacebookTransaction(_paymentId, response));
		if (response.Code == 200)
		{
			_onCompletion.Fire(true);
		}
		else
		{
			_onCompletion.Fire(false);
		}

	}
	#endregion
}

internal static class StoresExtensions {

	/// <summary>
	/// True for GoogleKoreea and GoogleIOS only.
	/// </summary>
	public static bool IsGooglePlay(this IAPStoreManager.Stores store) 
	{
		switch(store) {
		case IAPStoreManager.Stores.GoogleKoreea:
		case IAPStoreManager.Stores.GoogleIOS:
			return true;
		}
		return false;
	}

	/// <summary>
	/// True for GoogleKoreea and NAVER only.
	/// </summary>
	public static bool IsKoreea(this IAPStoreManager.Stores store)
	{
		switch(store) {
		case IAPStoreManager.Stores.GoogleKoreea:
		case IAPStoreManager.Stores.NAVER:
			return true;
		}
		return false;
	}
}
