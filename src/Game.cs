using System;
using System.Collections.Generic;
using SimpleJson;

/// <summary>
/// The game's state on the client: the player, the city, the lord, the timers, chat, alliance,
/// world and store data. One instance (Instance) for the whole run; GameManager fills it from the
/// login answer and the server's pushes, and ResetGameData empties what a new login fills again.
/// </summary>
public class Game
{
	public enum Chatroom
	{
		Kingdom,
		Alliance,
		Language,
	}

	public enum RateMyAppBehaviour
	{
		Default,
		Intrusive,
	}

	/// <summary>The landmarks of the player's kingdom.</summary>
	public static Landmark[] KingdomLandmarks = new Landmark[0];
	/// <summary>What each VIP level grants, by level.</summary>
	public static Dictionary<int, VipLevel> VIPLevels = new Dictionary<int, VipLevel>();
	/// <summary>The kinds of alliance gifts, by gift type.</summary>
	public static Dictionary<uint, AllianceGiftItem> AllianceGifts = new Dictionary<uint, AllianceGiftItem>();
	/// <summary>The highest level a building can reach.</summary>
	public static byte constructionMaxLevel = 25;

	private static Game m_Instance;

	public static Game Instance
	{
		get
		{
			if (m_Instance == null)
			{
				m_Instance = new Game();
			}
			return m_Instance;
		}
	}

	private Dictionary<ResourceType, Resource> m_Resources;

	// Player and city
	public User User { get; set; }
	public uint GoldAmount { get; set; }
	public Bonuses Bonuses { get; set; }
	public Requirements Requirements { get; set; }
	/// <summary>Indexed by ResearchTypes.Type.</summary>
	public Research[] Researches { get; private set; }
	/// <summary>Troops owned: {"tier": {"type": count}}.</summary>
	public JSONNode UserTroops { get; set; }
	public uint TrainCapacity { get; set; }
	public uint MarchSize { get; set; }
	public Dictionary<int, string[]> TroopStrongAgainst { get; private set; }
	public Dictionary<int, string[]> TroopWeakAgainst { get; private set; }
	public List<Booster> ActiveBoosts { get; set; }
	public VipState VipState { get; set; }
	public Dictionary<uint, Knight> Knights { get; set; }
	public ItemsHandler Items { get; set; }

	// Lord
	public HeroHandler HeroHandler { get; set; }
	public HeroEquipmentState HeroCurrentEquipment { get; set; }
	public List<EquipmentItemDefinition> AvailableEquipmentItems { get; set; }
	public UpgradeHeroEquipmentTimer UpgradeEquipmentTimer { get; set; }
	public HeroPresets HeroPresets { get; set; }
	/// <summary>By slot: {"type", "name", "slot", "preset": {"troops", "hero"}}.</summary>
	public Dictionary<int, JSONNode> MarchPresets { get; set; }

	// Running tasks
	public TrainTroopsTimer TrainTimer { get; set; }
	public HealTroopsTimer HealTimer { get; set; }
	public UpgradeBuildingTimer UpgradeTimer { get; set; }
	public ResearchTimer ResearchTimer { get; set; }
	public DailyQuestTimer DailyQuestTimer { get; set; }
	public AllianceQuestTimer AllianceQuestTimer { get; set; }
	public VipQuestTimer VipQuestTimer { get; set; }
	public List<MarchTimer> MarchTimers { get; set; }
	public List<GatheringTimer> GatheringTimers { get; set; }
	public List<StartRallyTimer> StartRallyTimers { get; set; }
	public Rally SelectedRally { get; set; }

	// Chat
	public Chatroom ActiveChatroom { get; set; }
	public string ActiveChannelName { get; set; }
	/// <summary>The language chat's channel name.</summary>
	public string SelectedLanguageChat { get; set; }
	/// <summary>The language chat's language, as a localization term.</summary>
	public string ActiveLanguageChat { get; set; }
	public bool IsKingdomChatJoined { get; set; }
	public bool IsAllianceChatJoined { get; set; }
	public bool IsLanguageChatJoined { get; set; }
	public List<ChatMessage> KingdomChatHistory { get; set; }
	public List<ChatMessage> AllianceChatHistory { get; set; }
	public List<ChatMessage> LanguageChatHistory { get; set; }

	// Alliance
	public List<Alliance> Alliances { get; set; }
	public List<AllianceGift> PlayerAllianceGifts { get; set; }
	/// <summary>Open help requests: [{"userId", "playerName", "type", "level", "helps_requested", "helps_received"}].</summary>
	public JSONArray UserHelpRequests { get; set; }

	// World
	public Kingdoms Kingdoms { get; set; }
	public List<GameEvent> GameEvents { get; set; }
	public List<Bookmark> Bookmarks { get; set; }

	// Store
	public List<IAPStoreProduct> InAppPurchaseStoreItems { get; set; }
	/// <summary>The store packs as the server sends them.</summary>
	public JSONArray StorePacks { get; set; }
	/// <summary>The store product ids of the packs.</summary>
	public List<string> GameStorePacks { get; set; }
	/// <summary>The products as the store answers them.</summary>
	public List<MobileStoreProduct> GameProducts { get; set; }
	public string StoreGroup { get; set; }
	/// <summary>2 shows the promo pack pop-up on every launch, anything else every second launch.</summary>
	public int PromosDisplayMode { get; set; }

	// Daily rewards: [{"day": int, "itemId": string}]
	public JSONArray DailyRewards { get; set; }
	public int CurrentDayInARow { get; set; }
	public int CurrentDayInARowForDailyReward { get; set; }
	public int CurrentRewardToBeCollectedForDailyReward { get; set; }
	public bool isDailyBonusAvailable { get; set; }

	/// <summary>Server time minus local UTC time.</summary>
	public TimeSpan TimeOffset { get; set; }
	public DateTime LastViewedVideoAd { get; set; }
	/// <summary>A task with fewer seconds left than this may be finished by watching a video ad.</summary>
	public int VideoAdsMinTimer { get; set; }
	public RateMyAppBehaviour RateAppBehaviour { get; set; }
	public bool IsCityBackgroundLoaded { get; set; }

	private Game()
	{
		TroopStrongAgainst = new Dictionary<int, string[]>();
		TroopWeakAgainst = new Dictionary<int, string[]>();
		ActiveChatroom = Chatroom.Kingdom;
		ActiveChannelName = "kingdomChannel";
		SelectedLanguageChat = "English";
		ActiveLanguageChat = "English";
		GameProducts = new List<MobileStoreProduct>();
		ResetGameData();
	}

	public Resource getResource(ResourceType type)
	{
		return m_Resources[type];
	}

	/// <summary>
	/// The building on a city tile, or null for an empty tile.
	/// </summary>
	public Building GetBuilding(int tileId)
	{
		Building[] tiles = GameManager.buildingTiles;
		return tiles != null && tileId >= 0 && tileId < tiles.Length ? tiles[tileId] : null;
	}

	public void setHelpsRequested(JSONArray helpRequests)
	{
		UserHelpRequests = helpRequests;
	}

	/// <summary>
	/// True while another player asks for help, so "help all" has something to do.
	/// </summary>
	public bool showHelpAll()
	{
		foreach (JSONNode request in UserHelpRequests)
		{
			if (ConvertJson.ToInt32(request["userId"]) != User.Id)
			{
				return true;
			}
		}
		return false;
	}

	/// <summary>
	/// Empties everything a login fills. Kept: the chat room choice, the troop strong/weak tables,
	/// the store's product answer and whether the city background is loaded.
	/// </summary>
	public void ResetGameData()
	{
		m_Resources = new Dictionary<ResourceType, Resource>();
		foreach (ResourceType type in Enum.GetValues(typeof(ResourceType)))
		{
			m_Resources[type] = new Resource();
		}

		User = new User();
		GoldAmount = 0;
		Bonuses = new Bonuses();
		Requirements = new Requirements(new JSONClass());
		Researches = new Research[ResearchTypes.Count];
		for (int i = 0; i < Researches.Length; i++)
		{
			Researches[i] = new Research(0, 0);
		}
		UserTroops = new JSONClass();
		TrainCapacity = 0;
		MarchSize = 0;
		ActiveBoosts = new List<Booster>();
		VipState = null;
		Knights = new Dictionary<uint, Knight>();
		Items = new ItemsHandler();

		HeroHandler = new HeroHandler();
		HeroCurrentEquipment = new HeroEquipmentState();
		HeroCurrentEquipment.ReloadEquipment(new List<EquipmentItemState>());
		AvailableEquipmentItems = new List<EquipmentItemDefinition>();
		UpgradeEquipmentTimer = null;
		HeroPresets = new HeroPresets();
		MarchPresets = new Dictionary<int, JSONNode>();

		TrainTimer = null;
		HealTimer = null;
		UpgradeTimer = null;
		ResearchTimer = null;
		DailyQuestTimer = null;
		AllianceQuestTimer = null;
		VipQuestTimer = null;
		MarchTimers = new List<MarchTimer>();
		GatheringTimers = new List<GatheringTimer>();
		StartRallyTimers = new List<StartRallyTimer>();
		SelectedRally = null;

		IsKingdomChatJoined = false;
		IsAllianceChatJoined = false;
		IsLanguageChatJoined = false;
		KingdomChatHistory = new List<ChatMessage>();
		AllianceChatHistory = new List<ChatMessage>();
		LanguageChatHistory = new List<ChatMessage>();

		Alliances = new List<Alliance>();
		PlayerAllianceGifts = new List<AllianceGift>();
		UserHelpRequests = new JSONArray();

		Kingdoms = new Kingdoms();
		GameEvents = new List<GameEvent>();
		Bookmarks = new List<Bookmark>();

		InAppPurchaseStoreItems = new List<IAPStoreProduct>();
		StorePacks = new JSONArray();
		GameStorePacks = new List<string>();
		StoreGroup = string.Empty;
		PromosDisplayMode = 0;

		DailyRewards = new JSONArray();
		CurrentDayInARow = 0;
		CurrentDayInARowForDailyReward = 0;
		CurrentRewardToBeCollectedForDailyReward = 0;
		isDailyBonusAvailable = false;

		TimeOffset = TimeSpan.Zero;
		VideoAdsMinTimer = 0;
		RateAppBehaviour = RateMyAppBehaviour.Default;
	}
}
