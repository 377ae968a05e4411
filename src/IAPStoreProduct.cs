/*
 * Models store products and builds them from backend JSON. IAPStoreProductFormatter reads one JSON
 * node into a pack type, backend and store ids, display rows, raw item entries, timers and bundle
 * data, and registers temporary boosts in ItemsHandler as a side effect. IAPStoreProduct holds the
 * same kind of data behind mostly read-only properties; Price and IsAvailable can change later,
 * and each IsAvailable assignment raises a static event with the product id.
 * IAPStoreProductAssetBundle adds a bundle name, download path and fake timer duration, and
 * StoreProductDisplay is one shown row of text, amount and icon.
 */
using UnityEngine;
using System.Collections.Generic;
using SimpleJson;
using System;
using System.Globalization;
using I2.Loc;


public class IAPStoreProduct 
{
	/// <summary>
	/// Set by neither constructor and independent of the Subscription pack type.
	/// </summary>
	public bool IsSubscription {set;get;}
	private List<StoreProductDisplay> m_ProductOffering;

	public enum PackType { None, Normal, Special, SpecialCustom, Subscription}
	protected PackType m_PackType;
	private bool m_IsUniqueOffer;

	// ProductId id for store item
	private string m_ProductId = string.Empty;	
	private string m_ProductBackEndId = string.Empty;
	private string m_Price = string.Empty;
	private string m_PackName = string.Empty;
	private bool m_IsAvailable = true;
	private DateTime m_StartDate;
	private DateTime m_EndDate;
	private bool m_HasTimer;

	public IAPStoreProduct(){}

	public IAPStoreProduct(PackType packType, string productBackendId, string productId, string packName, int goldAmount, int daysSubscription, List<StoreProductDisplay> productOffering, JSONArray productItems, bool isUniqueOffer, int position, DateTime startDate = default(DateTime), DateTime endDate = default(DateTime), string specialTitle = "" , string specialDescription= "", DateTime expireTime = default(DateTime))
	{
		m_IsUniqueOffer = isUniqueOffer;
		m_PackType = packType;
		m_ProductBackEndId = productBackendId;
		m_ProductId = productId;
		m_PackName = packName;
		m_ProductOffering = productOffering;
		SpecialTitle = specialTitle;
		SpecialDescription = specialDescription;
		ProductItems  = productItems;
		GoldAmount = goldAmount;
		DaysSubscription = daysSubscription;
		Position = position;
		// Timer fields are kept only when startDate differs from the default value; otherwise
		// EndDate stays default and TimeLeft reads 0.
		if(startDate.ToString()!= new DateTime().ToString())
		{
			m_HasTimer = true;
			m_StartDate = startDate;
			m_EndDate = endDate;
			ExpireTime = expireTime;
		}
	}
	/// <summary>
	/// Time left of offer in seconds
	/// </summary>
	/// <value>The time left.</value>
	public int TimeLeft
	{
		get
		{
			// Measured against local time, clamped to 0..1e9, e.g. an end 90 seconds ahead gives
			// 90 and a past end gives 0.
			float timeLeft = (float)(m_EndDate - DateTime.Now).TotalSeconds;
			timeLeft = Mathf.Clamp(timeLeft, 0, 1000000000);
			return (int)timeLeft;
		}
	}
	
	public int StartsIn
	{
		get
		{
			// Seconds until StartDate, clamped the same way as TimeLeft.
			float timeLeft = (float)(m_StartDate - DateTime.Now).TotalSeconds;
			timeLeft = Mathf.Clamp(timeLeft, 0, 1000000000);
			return (int)timeLeft;
		}
	}
	// for unique id of store item
	public string ProductId{ get { return m_ProductId; } }

	// for backend unique id of store item
	public string ProductBackEndId{ get { return m_ProductBackEndId; }}

	/// <summary>
	/// ILoadProducts overwrites this with the price text from the store.
	/// </summary>
	public string Price{ get {return m_Price; } set { m_Price = value; } }

	public string SpecialTitle { get; private set; }

	public string SpecialDescription
	{ get; private set; }

	public string PackName{ get {return m_PackName; } }

	public PackType Type{ get {return m_PackType; } }

	public List<StoreProductDisplay> ProductOffering
	{ get { return m_ProductOffering; } }

	public JSONArray ProductItems
	{ get; private set; }
	
	public bool IsUniqueOffer{ get { return m_IsUniqueOffer;} set { m_IsUniqueOffer = value;} }

	/// <summary>
	/// Raises offerStatusChanged on every assignment, even when the value does not change.
	/// </summary>
	public bool IsAvailable{ get { return m_IsAvailable;} set { 
			m_IsAvailable = value; 
			if (offerStatusChanged != null)
				offerStatusChanged(m_ProductId);
		}
	}
	
	public DateTime StartDate
	{ get { return m_StartDate; } }

	public DateTime EndDate
	{ get { return m_EndDate; } }

	public DateTime ExpireTime
	{ get; private set; }

	public bool HasTimer{ get { return m_HasTimer; } }

	public int GoldAmount
	{ get; private set; }

	public int DaysSubscription
	{ get; private set; }

	public int Position
	{ get; private set; }

	/// <summary>
	/// Static, so one subscription hears changes from every product; the argument is the product's
	/// store id.
	/// </summary>
	public static event Action<string> offerStatusChanged;
}

public class IAPStoreProductAssetBundle : IAPStoreProduct
{
	private string m_DownloadPath;
	private string m_SpecialTitleAssetBundle;
	private string m_SpecialTitleAssetBundleDescription;
	private string m_BundleName;


	public string DownloadPath{ get { return m_DownloadPath; }}
	public string SpecialTitleAssetBundle{ get { return m_SpecialTitleAssetBundle; }}
	public string SpecialTitleAssetBundleDescription{ get { return m_SpecialTitleAssetBundleDescription; }}
	public string BundleName{ get { return m_BundleName; }}

	/// <summary>
	/// The special title and description go both to the base properties and to this class's own
	/// copies.
	/// </summary>
	public IAPStoreProductAssetBundle(PackType packType, string productBackendId, string productId, string packName, int goldAmount, int daysSubscription, List<StoreProductDisplay> productOffering, JSONArray productItems, string specialTitle, string specialDescription, string downloadPath, DateTime startDate, DateTime endDate, bool isUniqueOffer, DateTime expireTime, int fakeTimerDuration, int position, string bundleName)
		: base(packType, productBackendId, productId, packName, goldAmount, daysSubscription, productOffering, productItems, isUniqueOffer, position, startDate, endDate, specialTitle, specialDescription, expireTime)
	{
		m_DownloadPath = downloadPath;
		m_SpecialTitleAssetBundle = specialTitle;
		m_SpecialTitleAssetBundleDescription = specialDescription;
		m_BundleName = bundleName;
		FakeTimerDuration = fakeTimerDuration;
	}

	public int FakeTimerDuration
	{
		get;
		set;
	}
}


public class IAPStoreProductFormatter 
{
	// ProductId id for store item
	private string m_ProductId;
	
	// for backend unique id of store item
	private string m_ProductBackEndId;
	private string m_Price;
	private string m_PackName;


	private List<StoreProductDisplay> m_ProductOffering;
	private JSONArray m_ProductItems;


	protected IAPStoreProduct.PackType m_PackType;
	private bool m_IsUniqueOffer;

	private int m_GoldAmount;
	private int m_daysSubscription;
	// abundle
	private string m_DownloadPath;
	private string m_SpecialTitle;
	private string m_SpecialDescriptionTitle;
	private string m_BundleName;

	private DateTime m_StartDate;
	private DateTime m_EndDate;
	private bool m_HasTimer;

	private bool isSubscription = false;

	/// <summary>
	/// Keys are read in a fixed order, and later keys can overwrite earlier results, e.g. pack
	/// name, pack type and description.
	/// </summary>
	public IAPStoreProductFormatter(JSONNode json)
	{
		m_ProductId = string.Empty;
		m_ProductBackEndId = string.Empty;
		m_Price = string.Empty;
		m_PackName = string.Empty;
		m_DownloadPath = string.Empty;
		m_SpecialTitle = string.Empty;
		m_SpecialDescriptionTitle = string.Empty;
		m_BundleName = string.Empty;
		m_StartDate = default(DateTime);
		m_EndDate = default(DateTime);
		int days = 0;
		int gold = 0;
		
		m_ProductOffering = new List<StoreProductDisplay>();
		m_ProductItems = new JSONArray();
		m_PackType = IAPStoreProduct.PackType.Normal;

		//Backend ID
		object tmpObj = null;
		if (json.TryGetValue("internalId", out tmpObj))
			m_ProductBackEndId = ConvertJson.ToString(tmpObj); 
		
		object itemsObj;
		// A daily reward pack becomes a subscription; the pack name shows gold times days, e.g.
		// gold 100 for 30 days shows the formatted 3000, and items are read from inside
		// dailyRewards.
		if (json.TryGetValue("dailyRewards", out tmpObj) && tmpObj!=null)
		{
			isSubscription = true;
			var dailyRewards = (JSONNode)tmpObj;
			gold = ConvertJson.ToInt32(dailyRewards.GetValue("gold"));
			days = ConvertJson.ToInt32(dailyRewards.GetValue("days"));
			m_daysSubscription = days;
			m_GoldAmount = gold;
			m_PackName = Utils.FormatNumber(gold*days) + " " + ScriptLocalization.Gold;
			m_ProductOffering.Add(new StoreProductDisplay(Utils.FormatNumber(gold) + " " + ScriptLocalization.Gold, isSubscription?days.ToString():"1", "gold_s"));
			m_SpecialDescriptionTitle = ScriptLocalization.SubscriptionPackInfo.Replace("{TOTAL_GOLD_AMOUNT}", Utils.FormatNumber(gold*days) + " " + ScriptLocalization.Gold).Replace("{NUMBER}",days.ToString());
			m_PackType = IAPStoreProduct.PackType.Subscription;
			m_DownloadPath = null;
			dailyRewards.TryGetValue("items", out itemsObj);
		}
		else if (json.TryGetValue("items", out itemsObj) && itemsObj!=null)
		{
			m_PackType = IAPStoreProduct.PackType.Special;
		}
		// A top-level gold value replaces the pack name and adds a row; for subscriptions the row
		// amount is the day count.
		if (json.TryGetValue("gold", out tmpObj) && tmpObj != null)
		{
			gold = ConvertJson.ToInt32(tmpObj);
			m_ProductOffering.Add(new StoreProductDisplay(Utils.FormatNumber(gold) + " " + ScriptLocalization.Gold, isSubscription?days.ToString():"1", "gold_s"));
			m_PackName = Utils.FormatNumber(gold) + " " + ScriptLocalization.Gold;
		}

		//External iD
		if (json.TryGetValue("externalId", out tmpObj))
		{
			var externalId = (JSONNode)tmpObj; 
			// NAVER reads "naver", OneStore reads "onestore", and every other store reads
			// "android"; a missing key leaves ProductId empty.
			switch (IAPSettings.Instance.DeployStore)
			{
				case IAPStoreManager.Stores.NAVER:
					if (externalId.TryGetValue("naver", out tmpObj))
						m_ProductId = ConvertJson.ToString(tmpObj);
					break;
				case IAPStoreManager.Stores.OneStore:
					if (externalId.TryGetValue("onestore", out tmpObj))
						m_ProductId = ConvertJson.ToString(tmpObj);
					break;
				default:
					if (externalId.TryGetValue("android", out tmpObj))
						m_ProductId = ConvertJson.ToString(tmpObj);
					break;
			}
        }

		if (json.TryGetValue("goldBonus", out tmpObj) && tmpObj != null)
		{
			m_ProductOffering.Add(
				new StoreProductDisplay(Utils.FormatNumber(ConvertJson.ToInt32(tmpObj)) + " " + ScriptLocalization.Gold + " Bonus"
					, isSubscription?days.ToString():"1"
					, "gold_s"));
		}
		
		if (itemsObj != null)
		{
			var items = (JSONArray)itemsObj;
			// Declared outside the loop, so an entry lacking "id" or "amount" keeps the previous
			// entry's value.
			string id = string.Empty;
			int amount = 0;
			items.ForEach(dataObject => {		
				object fieldObj;
				if (dataObject.TryGetValue("id", out fieldObj))
					id = ConvertJson.ToString(fieldObj);
				if (dataObject.TryGetValue("amount", out fieldObj))
					amount = ConvertJson.ToInt32(fieldObj);
				
				var item = Game.Instance.Items.GetItem(id);
				
				if (item != null)
				{
					if (item is ItemBoost) {
						ItemBoost boost = item as ItemBoost;
						// Temporary boosts are recorded by boost id, and the first pack to
						// register a boost keeps it; ProductId is already parsed here because
						// externalId is read before items.
						if (ItemsHandler.TemporaryBoosts.Contains (boost.BoostName)) {
							if (!ItemsHandler.BoostsInActiveStorePacks.ContainsKey (boost.Id))
								ItemsHandler.BoostsInActiveStorePacks.Add (boost.Id, boost.BoostName);
							if (!ItemsHandler.PromoPacksWithTempBoosts.ContainsKey (boost.Id))
								ItemsHandler.PromoPacksWithTempBoosts.Add (boost.Id, ProductId);
						}
					}
					
					// Subscription rows show amount times days, e.g. 2 per day for 7 days shows
					// 14; unknown items get no row but are still kept in ProductItems.
					m_ProductOffering.Add(
						new StoreProductDisplay (item.GetTitle (), isSubscription ? Utils.FormatNumber (days * amount) : Utils.FormatNumber (amount), item.GetIconSpriteName ()));
				}
				m_ProductItems.Add(dataObject);
			});
		}
		AllianceGiftItem allianceGift;
		if(json.TryGetValue("giftType", out tmpObj) && tmpObj != null && Game.AllianceGifts.TryGetValue(ConvertJson.ToUInt32(tmpObj), out allianceGift))
		{
			m_ProductOffering.Add(new StoreProductDisplay(allianceGift.Name, "1", allianceGift.Icon));
		}
		
		if (json.TryGetValue("specialTitle", out tmpObj))
			m_SpecialTitle = ConvertJson.ToString(tmpObj);
		
		// The raw key is always stored, but the display text is replaced only for
		// non-subscriptions, so the text built from dailyRewards survives.
		if (json.TryGetValue("specialTitleDescription", out tmpObj))
		{
			SpecialTitleDescriptionKey = ConvertJson.ToString(tmpObj);
			if(m_PackType != IAPStoreProduct.PackType.Subscription)
			{
				m_SpecialDescriptionTitle = ConvertJson.ToString(tmpObj);
			}
		}
		
		
		
		if (json.TryGetValue("bundleName", out tmpObj))
			m_BundleName = ConvertJson.ToString(tmpObj);
		
		// A download path forces SpecialCustom, overriding Subscription or Special set earlier.
		if (json.TryGetValue("downloadPath", out tmpObj))
		{
			m_PackType = IAPStoreProduct.PackType.SpecialCustom;
			m_DownloadPath = ConvertJson.ToString(tmpObj);
		}
		
		if (json.TryGetValue("timeLeft", out tmpObj))
		{
			// e.g. timeLeft 3600 ends one hour after parsing; having a timer also makes the offer
			// unique at the end of this constructor.
			m_HasTimer = true;
			int secondsLeft = ConvertJson.ToInt32(tmpObj);
			m_EndDate = DateTime.Now.AddSeconds(secondsLeft);        
		}
		
		if (json.TryGetValue("duration", out tmpObj))
		{
			int duration = ConvertJson.ToInt32(tmpObj);
			// Places the start in the past by the given number of seconds.
			m_StartDate = DateTime.Now.AddSeconds(-duration);        
		}
		
		if (json.TryGetValue("position", out tmpObj))
		{
			Position = ConvertJson.ToInt32(tmpObj);
		}
		
		if (json.TryGetValue("fakeTimer", out tmpObj))
		{
			JSONNode obj = (JSONNode)tmpObj;
			
			// The default duration is read first, so an entry for the current StoreGroup overrides
			// it.
			if (obj.TryGetValue("default", out tmpObj))
				FakeTimerDuration = ConvertJson.ToInt32(tmpObj);
			
			if (obj.TryGetValue(Game.Instance.StoreGroup, out tmpObj))
				FakeTimerDuration = ConvertJson.ToInt32(tmpObj);
		}
		
		if(json.TryGetValue("endAt", out tmpObj))
		{
			DateTime endAt;
			var endAtString = ConvertJson.ToString(tmpObj);
            // Expects a UTC text such as "2000-01-01T12:00:00.000Z"; text that fails to parse
            // leaves ExpireDate at its default.
            var parsed = DateTime.TryParseExact(endAtString, "yyyy-MM-dd'T'HH:mm:ss.fff'Z'", CultureInfo.InvariantCulture, DateTimeStyles.AssumeUniversal | DateTimeStyles.AdjustToUniversal, out endAt);
			if(parsed)
			{
				ExpireDate = endAt;
			}
		}
		
		if (m_HasTimer)
			m_IsUniqueOffer = true;
	}


	// for unique id of store item
	public string ProductId{ get { return m_ProductId; } }
	
	// for backend unique id of store item
	public string ProductBackEndId{ get { return m_ProductBackEndId; }}
	
	public string Price{ get {return m_Price; } set { m_Price = value; } }

	public string PackName{ get {return m_PackName; } }
	
	public IAPStoreProduct.PackType PackType{ get {return m_PackType; } }
	
	public List<StoreProductDisplay> ProductOffering
	{ get { return m_ProductOffering; } }
	
	public JSONArray ProductItems
	{ get { return m_ProductItems; } }
	
	public bool IsUniqueOffer{ get { return m_IsUniqueOffer;} }
	
	public bool HasTimer{ get { return m_HasTimer; } }
	
	public int GoldAmount
	{ get { return m_GoldAmount; } }

	public int DaysSubscription
	{ get { return m_daysSubscription; } }
	
	public string DownloadPath
	{ get { return m_DownloadPath; } }
	
	public string SpecialTitle { get { return m_SpecialTitle; } }
	
	public string SpecialTitleDescription
	{ get { return m_SpecialDescriptionTitle; } }
	
	public string BundleName
	{ get { return m_BundleName; } }

	public string SpecialTitleDescriptionKey
	{
		get; private set;
	}
	public DateTime StartDate
	{ get { return m_StartDate; } }
	
	public DateTime EndDate
	{ get { return m_EndDate; } }

	public DateTime ExpireDate
	{get; private set;}

	public int Position
	{
		get; private set;
	}
	
	public int FakeTimerDuration
	{
		get; private set;
	}
}

public class StoreProductDisplay
{
	public string displayText;
	public string displayIcon;
	public string displayAmount;

	/// <summary>
	/// The parameter order is text, amount, icon, which differs from the order of the fields.
	/// </summary>
	public StoreProductDisplay(string displayText, string displayAmount, string displayIcon)
	{
		this.displayText = displayText;
		this.displayIcon = displayIcon;
		this.displayAmount = displayAmount;
	}
}
