/*
 * Turns server-supplied JSON catalogues into typed Item objects and answers inventory and shop
 * queries over them. ItemDetails holds every item definition keyed by id. StoreItems,
 * AllianceStoreItems and PlayerBlackMarketItems map ids to gold prices, and PlayerItems maps ids
 * to owned counts. Each list query walks ItemDetails, keeps the ids present in the relevant price
 * or ownership map, and builds an object through GetInitItem. It then fills Id, Amount, GoldCost
 * and ItemKind from the maps. ItemDetails and the maps a query reads must be assigned before it
 * runs; the Add, Subtract and Refresh methods edit PlayerItems in place, so later queries see the
 * new counts.
 */
using System.Collections.Generic;
using System.Linq;
using SimpleJson;
using System;

public class ItemsHandler
{
    /// <summary>
    /// Compared against each built Item's ItemCategory by the enum overloads of GetStoreItems,
    /// GetMyItems and GetMyAndStoreItems. The lookups further down search Special for bookmarks,
    /// teleports, quest refreshes, boosts and presets, and War for march recall.
    /// </summary>
    public enum ItemCategory { None = 0, Speedup = 1, Resource = 2, War = 3, Special = 4, Treasure = 5 }

    /// <summary>
    /// Enum names spelled like some of the category strings GetInitItem switches on, such as
    /// vipPoints and heroStamina.
    /// </summary>
    public enum ItemCategoryTypeNames { vipPoints, vipTime, lordXp, bookmarkSlots, heroStamina }

    /// <summary>
    /// Maps a boost key to the category string of its booster item. GetInitItem searches the
    /// values, so an item whose category is troopAttackBooster becomes an ItemBoost. Several values
    /// do not follow the key-plus-Booster pattern (peaceShield, antiscoutBooster, lordXpBooster),
    /// so lookups must use the stored value rather than build it from the key.
    /// </summary>
    public static Dictionary<string, string> AvailableBoosts = new Dictionary<string, string>()
    {
        {"kingdomPass", "kingdomPassBooster"},
        {"peaceShield", "peaceShield"},
        {"troopAttack", "troopAttackBooster"},
        {"troopAttackDebuff", "troopAttackDebuffBooster"},
        {"troopDefense", "troopDefenseBooster"},
        {"troopDefenseDebuff", "troopDefenseDebuffBooster"},
        {"troopHealth", "troopHealthBooster"},
        {"troopHealthDebuff", "troopHealthDebuffBooster"},
        {"antiScout", "antiscoutBooster"},
        {"marchSize", "marchSizeBooster"},
        {"marchSpeed", "marchSpeedBooster"},
        {"moreLordXp", "lordXpBooster"},
        {"upkeepReduction", "upkeepReductionBooster"},
        {"trainingSpeed", "trainingSpeedBooster"},
        {"constructionSpeed", "constructionSpeedBooster"},
        {"researchSpeed", "researchSpeedBooster"},
        {"gatheringSpeed", "gatheringSpeedBooster"},
        {"stoneProduction", "stoneProductionBooster"},
        {"woodProduction", "woodProductionBooster"},
        {"ironProduction", "ironProductionBooster"},
        {"foodProduction", "foodProductionBooster"},
        {"silverProduction", "silverProductionBooster"},
    };

    /// <summary>
    /// A subset of the booster category strings held as values in AvailableBoosts.
    /// </summary>
    public static List<string> TemporaryBoosts = new List<string> { "troopHealthBooster", "troopHealthDebuffBooster", "marchSpeedBooster", "trainingSpeedBooster", "constructionSpeedBooster", "researchSpeedBooster" };

    /// <summary>
    /// Keyed by item id. GetMyAndStoreItems(string) lists an id found here as a Booster even when
    /// the player neither owns it nor can buy it in the store; only the keys are read in this
    /// class.
    /// </summary>
    public static Dictionary<string, string> BoostsInActiveStorePacks = new Dictionary<string, string>();

    public static Dictionary<string, string> PromoPacksWithTempBoosts = new Dictionary<string, string>();

    /// <summary>
    /// Item id to normal-store gold price, read through ConvertJson.ToInt32 in GetGoldCost; an id's
    /// presence here is what makes it a store item.
    /// </summary>
    SimpleJson.JSONNode m_StoreItems;
    public JSONNode StoreItems
    {
        get { return m_StoreItems; }
        set { m_StoreItems = value; }
    }

    /// <summary>
    /// Item id to alliance-store price, used by GetAllianceStoreItems and the Alliance case of
    /// GetGoldCost.
    /// </summary>
    SimpleJson.JSONNode m_AllianceStoreItems;
    public JSONNode AllianceStoreItems
    {
        get { return m_AllianceStoreItems; }
        set { m_AllianceStoreItems = value; }
    }

    /// <summary>
    /// Item id to item definition. Every list query iterates this object's keys after casting it to
    /// JSONClass, and each definition's category field decides the Item subclass.
    /// </summary>
    SimpleJson.JSONNode m_ItemsDetails;
    public JSONNode ItemDetails
    {
        get { return m_ItemsDetails; }
        set { m_ItemsDetails = value; }
    }

    /// <summary>
    /// Item id to owned count. RefreshOwnedItem and SubtractOwnedItem remove a key once its count
    /// would be zero or less; the combined queries still skip owned entries whose stored amount is
    /// zero or less.
    /// </summary>
    SimpleJson.JSONNode m_PlayerItems;
    public JSONNode PlayerItems
    {
        get { return m_PlayerItems; }
        set { m_PlayerItems = value; }
    }

    /// <summary>
    /// Item id to this player's black-market price; GetBlackMarketItems lists these ids when they
    /// also have a definition with a known category.
    /// </summary>
    SimpleJson.JSONNode m_PlayerBlackMarketItems;
    public JSONNode PlayerBlackMarketItems
    {
        get { return m_PlayerBlackMarketItems; }
        set { m_PlayerBlackMarketItems = value; }
    }

    /// <summary>
    /// Builds the Item subclass chosen by the definition's category string and adds a per-category
    /// offset to the OrderIndex the new object carries, so categories fall into separate ranges: a
    /// speedUp item starting at 3 ends at 73, and a lordXp item starting at 3 ends at 153.
    /// Categories not in the switch are checked against the booster names in AvailableBoosts and
    /// become ItemBoost with offset 160, the same as refreshMissions. Anything else returns null,
    /// which every caller here skips.
    /// </summary>
    private Item GetInitItem(JSONNode itemObject)
    {
        // Cleared only by the default branch, so the booster lookup runs only for categories the
        // switch does not name.
        bool found = true;
        JSONNode category = itemObject["category"];

        Item item = null;

        switch ((string)category)
        {
            // gold and teleport keep their index with no offset added.
            case "gold":
                item = new ItemGold(itemObject);
                item.OrderIndex = item.OrderIndex;
                break;
            case "teleport":
                item = new ItemTeleport(itemObject);
                item.OrderIndex = item.OrderIndex;
                break;
            case "resetHeroSkills":
                item = new ItemResetHeroSkills(itemObject);
                item.OrderIndex += 10;
                break;
            case "equipHeroPreset":
                item = new ItemEquipHeroPreset(itemObject);
                item.OrderIndex += 15;
                break;
            case "resetHeroPreset":
                item = new ItemResetHeroPreset(itemObject);
                item.OrderIndex += 16;
                break;
            case "resetMarchPreset":
                item = new ItemResetMarchPreset(itemObject);
                item.OrderIndex += 17;
                break;
            case "bookmarkSlots":
                item = new ItemBookmark(itemObject);
                item.OrderIndex += 20;
                break;
            case "bookOfWar":
                item = new ItemBookOfWar(itemObject);
                item.OrderIndex += 25;
                break;
            case "bookOfWarPack":
                item = new ItemBookOfWarPack(itemObject);
                item.OrderIndex += 30;
                break;
            case "heroStamina":
                item = new ItemStamina(itemObject);
                item.OrderIndex += 35;
                break;
            case "goldenScroll":
                item = new ItemGoldenScroll(itemObject);
                item.OrderIndex += 40;
                break;
            case "upgradeScroll":
                item = new ItemUpgradeScroll(itemObject);
                item.OrderIndex += 50;
                break;
            case "resources":
                item = new ItemResource(itemObject);
                item.OrderIndex += 60;
                break;
            case "speedUp":
                item = new ItemSpeedUp(itemObject);
                item.OrderIndex += 70;
                break;
            case "marchSpeedUp":
                item = new ItemMarchSpeedUp(itemObject);
                item.OrderIndex += 80;
                break;
            case "marchRecall":
                item = new ItemMarchRecall(itemObject);
                item.OrderIndex += 90;
                break;
            // equipmentChest and chest both build ItemResourcePack but get different offsets, 110
            // and 120, so the two kinds stay in separate ranges.
            case "equipmentChest":
                item = new ItemResourcePack(itemObject);
                item.OrderIndex += 110;
                break;
            case "chest":
                item = new ItemResourcePack(itemObject);
                item.OrderIndex += 120;
                break;
            // vipPoints and vipTime both build ItemVipItem and are separated only by their offset.
            case "vipPoints":
                item = new ItemVipItem(itemObject);
                item.OrderIndex += 130;
                break;
            case "vipTime":
                item = new ItemVipItem(itemObject);
                item.OrderIndex += 140;
                break;
            case "lordXp":
                item = new ItemLordXp(itemObject);
                item.OrderIndex += 150;
                break;
            case "refreshMissions":
                item = new ItemRefreshQuests(itemObject);
                item.OrderIndex += 160;
                break;
            default:
                found = false;
                break;
        }

        // Matches against the dictionary's values, the booster category strings, not against its
        // keys.
        if (!found && AvailableBoosts.Values.Contains((string)category))
        {
            item = new ItemBoost(itemObject);
            item.OrderIndex += 160;
        }

        return item;
    }

    /// <summary>
    /// Lists every defined item priced in the alliance store, setting Id and the alliance GoldCost.
    /// It applies no category filter and leaves Amount and ItemKind as the constructor left them.
    /// </summary>
    public List<Item> GetAllianceStoreItems()
    {
        JSONClass allItems = m_ItemsDetails as JSONClass;

        List<Item> storeItems = new List<Item>();
        foreach (KeyValuePair<string, JSONNode> node in allItems.NodesWithKeys)
        {
            if (m_AllianceStoreItems.ContainsKey(node.Key))
            {
                Item item = GetInitItem(node.Value);
                if (item == null)
                {
                    continue;
                }

                item.Id = node.Key;
                item.GoldCost = GetGoldCost(node.Key, MarketType.Alliance);
                storeItems.Add(item);
            }
        }
        return storeItems;
    }

    /// <summary>
    /// Lists normal-store items whose built ItemCategory equals the argument. Each is marked
    /// StoreItem with its store price and the player's owned count in Amount. Items come back in
    /// the order ItemDetails enumerates its keys, with no sort by OrderIndex here.
    /// </summary>
    public List<Item> GetStoreItems(ItemCategory category)
    {
        JSONClass allItems = m_ItemsDetails as JSONClass;

        List<Item> storeItems = new List<Item>();
        foreach (KeyValuePair<string, JSONNode> node in allItems.NodesWithKeys)
        {
            if (m_StoreItems.ContainsKey(node.Key))
            {
                Item item = GetInitItem(node.Value);
                if (item == null)
                {
                    continue;
                }
                if (item.ItemCategory == category)
                {
                    item.Id = node.Key;
                    item.GoldCost = GetGoldCost(node.Key, MarketType.Normal);
                    item.Amount = GetItemsNoOwned(node.Key);
                    item.ItemKind = ItemKind.StoreItem;
                    storeItems.Add(item);
                }
            }
        }
        return storeItems;
    }

    /// <summary>
    /// Works like the enum overload, but matches the definition's raw category field against the
    /// name case-insensitively, so "SPEEDUP" finds speedUp items; a definition with no category
    /// field is left out. The item must still be buildable by GetInitItem, so a booster name
    /// matches only when it is one of the AvailableBoosts values.
    /// </summary>
    public List<Item> GetStoreItems(string itemCategoryName)
    {
        JSONClass allItems = m_ItemsDetails as JSONClass;

        List<Item> storeItems = new List<Item>();
        foreach (KeyValuePair<string, JSONNode> node in allItems.NodesWithKeys)
        {
            if (m_StoreItems.ContainsKey(node.Key))
            {
                Item item = GetInitItem(node.Value);
                if (item == null)
                {
                    continue;
                }

                object category;
                // String.Compare with ignoreCase true returns 0 on a case-insensitive match.
                if (node.Value.TryGetValue("category", out category) &&
                    String.Compare(itemCategoryName, (category as JSONNode).Value, true) == 0)
                {
                    item.Id = node.Key;
                    item.GoldCost = GetGoldCost(node.Key, MarketType.Normal);
                    item.Amount = GetItemsNoOwned(node.Key);
                    item.ItemKind = ItemKind.StoreItem;
                    storeItems.Add(item);
                }
            }
        }
        return storeItems;
    }


    /// <summary>
    /// Lists owned items whose category field matches the name case-insensitively, marked MyItem
    /// with their count in Amount and no GoldCost set. Book-of-war packs are dropped at the end
    /// even when their category matches, so GetMyItems("bookOfWarPack") always returns an empty
    /// list.
    /// </summary>
    public List<Item> GetMyItems(string itemCategoryName)
    {
        JSONClass allItems = m_ItemsDetails as JSONClass;
        List<Item> myItems = new List<Item>();
        foreach (KeyValuePair<string, JSONNode> node in allItems.NodesWithKeys)
        {
            if (m_PlayerItems.ContainsKey(node.Key))
            {
                Item item = GetInitItem(node.Value);
                if (item == null)
                {
                    continue;
                }

                object category;
                if (node.Value.TryGetValue("category", out category) &&
                    String.Compare(itemCategoryName, (category as JSONNode).Value, true) == 0)
                {
                    item.Id = node.Key;
                    item.Amount = GetItemsNoOwned(node.Key);
                    item.ItemKind = ItemKind.MyItem;
                    myItems.Add(item);
                }
            }
        }
        return myItems.Where(i => !(i is ItemBookOfWarPack)).ToList();
    }

    /// <summary>
    /// Enum version of the owned-item list. The Special and War lookups further down all start from
    /// this list, so they never see book-of-war packs.
    /// </summary>
    public List<Item> GetMyItems(ItemCategory category)
    {
        JSONClass allItems = m_ItemsDetails as JSONClass;
        List<Item> myItems = new List<Item>();
        foreach (KeyValuePair<string, JSONNode> node in allItems.NodesWithKeys)
        {
            if (m_PlayerItems.ContainsKey(node.Key))
            {
                Item item = GetInitItem(node.Value);
                if (item == null)
                {
                    continue;
                }

                if (item.ItemCategory == category)
                {
                    item.Id = node.Key;
                    item.Amount = GetItemsNoOwned(node.Key);
                    item.ItemKind = ItemKind.MyItem;
                    myItems.Add(item);
                }
            }
        }
        return myItems.Where(i => !(i is ItemBookOfWarPack)).ToList();
    }

    /// <summary>
    /// Merges owned and purchasable items of one category into a single list with one entry per id.
    /// An id that is both owned and sold appears once as MyItem but still carries its store
    /// GoldCost. An owned entry whose stored count is zero or less is skipped entirely rather than
    /// shown as a store item, even if the store sells it.
    /// </summary>
    public List<Item> GetMyAndStoreItems(ItemCategory category)
    {
        JSONClass allItems = m_ItemsDetails as JSONClass;
        List<Item> items = new List<Item>();
        
        foreach (KeyValuePair<string, JSONNode> node in allItems.NodesWithKeys)
        {
            bool isMyItem = m_PlayerItems.ContainsKey(node.Key);
            bool isStoreItem = m_StoreItems.ContainsKey(node.Key);


            if (isMyItem || isStoreItem)
            {

                Item item = GetInitItem(node.Value);

                if (item == null)
                {
                    continue;
                }

                if (item.ItemCategory == category)
                {
                    item.Id = node.Key;
                    item.Amount = GetItemsNoOwned(node.Key);

                    // This skip happens before ItemKind and GoldCost are set; a store-only item
                    // keeps Amount 0 and is still listed.
                    if (isMyItem && item.Amount <= 0)
                    {
                        continue;
                    }

                    item.ItemKind = isMyItem ? ItemKind.MyItem : ItemKind.StoreItem;
                    item.GoldCost = GetGoldCost(node.Key, MarketType.Normal);
                    items.Add(item);
                }
            }
        }
        return items.Where(i => !(i is ItemBookOfWarPack)).ToList();
    }

    /// <summary>
    /// Works like the enum version, matched on the raw category field case-insensitively, with a
    /// third source. An id that is neither owned nor sold but is listed in BoostsInActiveStorePacks
    /// is included as a Booster. Booster therefore marks only items the player lacks and the store
    /// does not sell, and their GoldCost comes out 0 because GetGoldCost finds no store price.
    /// </summary>
    public List<Item> GetMyAndStoreItems(string itemCategoryName)
    {
        JSONClass allItems = m_ItemsDetails as JSONClass;
            List<Item> items = new List<Item>();

            foreach (KeyValuePair<string, JSONNode> node in allItems.NodesWithKeys)
            {
                bool isBooster = false;
                bool isMyItem = m_PlayerItems.ContainsKey(node.Key);
                bool isStoreItem = m_StoreItems.ContainsKey(node.Key);

                if (!isMyItem && !isStoreItem)
                {
                    isBooster = BoostsInActiveStorePacks.ContainsKey(node.Key);
                }

                if (isMyItem || isStoreItem || isBooster)
                {
                    Item item = GetInitItem(node.Value);

                    if (item == null)
                    {
                        continue;
                    }

                    object category;
                    if (node.Value.TryGetValue("category", out category) &&
                        String.Compare(itemCategoryName, (category as JSONNode).Value, true) == 0)
                    {
                        item.Id = node.Key;
                        item.Amount = GetItemsNoOwned(node.Key);

                        if (isMyItem && item.Amount <= 0)
                        {
                            continue;
                        }
                        // Precedence is Booster, then MyItem, then StoreItem; Booster is possible
                        // only when the other two flags are false.
                        item.ItemKind = isBooster ? ItemKind.Booster : (isMyItem ? ItemKind.MyItem : ItemKind.StoreItem);
                        item.GoldCost = GetGoldCost(node.Key, MarketType.Normal);
                        items.Add(item);
                    }
                }
            }
        return items.Where(i => !(i is ItemBookOfWarPack)).ToList();
    }

    /// <summary>
    /// Estimates how many units of resource type id the gold would buy from store resource packs.
    /// It spends greedily from the most expensive pack down and carries the remainder to cheaper
    /// ones. Example: 250 gold, with packs at 100 gold for 10000 and 30 gold for 2000, buys two of
    /// the first (50 left), then one of the second (20 left unspent), giving 22000.
    /// </summary>
    public long GetResourceItemsForGold(int id, uint gold)
    {
        long numberResources = 0;
        List<Item> storeItems = GetStoreItems(ItemCategory.Resource);
        // Keeps only ItemResource packs whose Type equals id; anything else in the Resource
        // category is dropped.
        storeItems.RemoveAll(x => !(x is ItemResource) || (((ItemResource)x).Type != id));

        storeItems = storeItems.OrderByDescending(x => x.GoldCost).ToList();

        for (int i = 0; i < storeItems.Count; i++)
        {
            // uint divided by int is computed as long, and the remainder is cast back to uint as
            // the gold left for the cheaper packs.
            long buyNumber = gold / storeItems[i].GoldCost;
            gold = (uint)(gold % storeItems[i].GoldCost);
            numberResources += (buyNumber * storeItems[i].Quantity);
        }
        return numberResources;
    }

    /// <summary>
    /// Applies the same greedy estimate to store items whose category field matches the name
    /// case-insensitively. No type filter is applied, so every matching pack's Quantity adds to one
    /// total.
    /// </summary>
    public long GetResourceItemsForGold(string item, uint gold)
    {
        long numberResources = 0;
        List<Item> storeItems = GetStoreItems(item);

        storeItems = storeItems.OrderByDescending(x => x.GoldCost).ToList();

        for (int i = 0; i < storeItems.Count; i++)
        {
            long buyNumber = gold / storeItems[i].GoldCost;
            gold = (uint)(gold % storeItems[i].GoldCost);
            numberResources += (buyNumber * storeItems[i].Quantity);
        }
        return numberResources;
    }

    /// <summary>
    /// Greedy estimate with at most maxItems purchases of each pack. Example: 250 gold, maxItems 1,
    /// packs at 100 for 10000 and 30 for 2000. One of the first leaves 150, one of the second
    /// leaves 120 unspent, giving 12000. With maxItems 0 nothing is bought and the result is 0.
    /// </summary>
    public long GetResourceItemsForGold(string item, uint gold, int maxItems)
    {
        long numberResources = 0;
        List<Item> storeItems = GetStoreItems(item);

        storeItems = storeItems.OrderByDescending(x => x.GoldCost).ToList();

        for (int i = 0; i < storeItems.Count; i++)
        {
            long buyNumber = gold / storeItems[i].GoldCost;
            // Takes the smaller of what the gold allows and maxItems.
            long canBuy = buyNumber < maxItems ? buyNumber : maxItems;
            // The same greedy split as the other overloads, with each pack's purchases capped.
            gold -= (uint)(canBuy * storeItems[i].GoldCost);
            numberResources += canBuy * storeItems[i].Quantity;
        }
        return numberResources;
    }

    /// <summary>
    /// Overwrites the owned count with the given amount. A count of zero or less removes the id, so
    /// ContainsKey checks in the queries stop seeing it.
    /// </summary>
    public void RefreshOwnedItem(string id, int amount)
    {
        if (amount > 0)
        {
            m_PlayerItems[id] = new JSONData(amount);
        }
        else
        {
            m_PlayerItems.Remove(id);
        }
    }

    /// <summary>
    /// Raises the owned count by one, starting from 0 when the id is absent. The new count is
    /// written back as a string, which GetItemsNoOwned reads again through ConvertJson.ToInt32; a
    /// stored 4 becomes "5".
    /// </summary>
    public void AddOwnedItem(string stringId)
    {
        int itemsOwned = 1;
        object items;
        if (m_PlayerItems.TryGetValue(stringId, out items))
        {
            itemsOwned += ConvertJson.ToInt32(items);
        }
        m_PlayerItems[stringId] = itemsOwned.ToString();
    }

    /// <summary>
    /// Lowers the owned count by one and removes the id when it reaches zero or less, so a stored 1
    /// deletes the entry. An absent id is left alone rather than stored as a negative count.
    /// </summary>
    public void SubtractOwnedItem(string id)
    {
        int itemsOwned = 0;
        object items;
        if (m_PlayerItems.TryGetValue(id, out items))
        {
            itemsOwned = ConvertJson.ToInt32(items);
            itemsOwned -= 1;
            if (itemsOwned <= 0)
            {
                m_PlayerItems.Remove(id);
            }
            else
            {
                m_PlayerItems[id] = itemsOwned.ToString();
            }
        }
    }

    /// <summary>
    /// Builds a single item by id with its owned count. Returns null when ItemDetails is unset,
    /// lacks the id, or the id's category is unknown to GetInitItem. GoldCost and ItemKind are not
    /// set here.
    /// </summary>
    public Item GetItem(string id)
    {
        if (m_ItemsDetails != null)
        {
            if (m_ItemsDetails.ContainsKey(id))
            {
                Item item = GetInitItem(m_ItemsDetails[id]);
                if (item != null)
                {
                    item.Id = id;
                    item.Amount = GetItemsNoOwned(id);
                    return item;
                }
            }
        }
        return null;
    }

    /// <summary>
    /// Returns the id's price from the chosen market's map, or 0 when the id is not listed there or
    /// the type is any other MarketType value. A 0 therefore also means "not sold", which
    /// GetBlackMarketItems uses for its exclusive flag.
    /// </summary>
    public int GetGoldCost(string id, MarketType type)
    {
        switch (type)
        {
            case MarketType.Normal:
                if (m_StoreItems.ContainsKey(id))
                {
                    return ConvertJson.ToInt32(m_StoreItems[id]);
                }
                break;

            case MarketType.Alliance:
                if (m_AllianceStoreItems.ContainsKey(id))
                {
                    return ConvertJson.ToInt32(m_AllianceStoreItems[id]);
                }
                break;

            case MarketType.Black:
                if (m_PlayerBlackMarketItems.ContainsKey(id))
                {
                    return ConvertJson.ToInt32(m_PlayerBlackMarketItems[id]);
                }
                break;
        }
        return 0;
    }

    /// <summary>
    /// Owned count for the id, or 0 when PlayerItems is unset or lacks the id; this is the value
    /// most queries copy into Amount.
    /// </summary>
    public int GetItemsNoOwned(string id)
    {
        if (m_PlayerItems != null)
        {
            if (m_PlayerItems.ContainsKey(id))
            {
                return ConvertJson.ToInt32(m_PlayerItems[id]);
            }
        }
        return 0;
    }

    /// <summary>
    /// Returns the first owned Special item that is an ItemBookmark, in ItemDetails order, or null
    /// when none is owned.
    /// </summary>
    public ItemBookmark GetItemBookmark()
    {
        
        List<Item> myItems = GetMyItems(ItemCategory.Special);
        if (myItems == null || myItems.Count == 0)
        {
            return null;
        }
        List<Item> bookmarkItems = myItems.FindAll(x => x is ItemBookmark);
        if (bookmarkItems == null || bookmarkItems.Count == 0)
        {
            return null;
        }
        return bookmarkItems[0] as ItemBookmark;
    }

    /// <summary>
    /// Lists the player's black-market offers with the black-market price as GoldCost and the
    /// normal-store price as the previous price. Amount is forced to 0 rather than the owned count.
    /// Example: an item priced 120 in the normal store and 80 here shows GoldCost 80, previous 120,
    /// and is not exclusive. An item not sold in the normal store gets previous price 0 and is
    /// flagged exclusive.
    /// </summary>
    public List<Item> GetBlackMarketItems()
    {
        JSONClass allItems = m_ItemsDetails as JSONClass;

        List<Item> storeItems = new List<Item>();
        foreach (KeyValuePair<string, JSONNode> node in allItems.NodesWithKeys)
        {
            if (m_PlayerBlackMarketItems.ContainsKey(node.Key))
            {
                Item item = GetInitItem(node.Value);
                if (item == null)
                {
                    continue;
                }

                item.Id = node.Key;
                item.Amount = 0;
                item.ItemKind = ItemKind.StoreItem;
                item.GoldCost = GetGoldCost(node.Key, MarketType.Black);
                item.blackMarketPreviousGoldCost = GetGoldCost(node.Key, MarketType.Normal);
                item.blackMarketIsExclussive = item.blackMarketPreviousGoldCost == 0;
                storeItems.Add(item);                
            }
        }
        return storeItems;
    }

    /// <summary>
    /// Prefers an owned teleport of Beginner type, otherwise returns the first owned teleport in
    /// ItemDetails order, or null when none is owned.
    /// </summary>
    public ItemTeleport GetTeleportItem()
    {
        List<Item> myItems = GetMyItems(ItemCategory.Special);
        if (myItems == null || myItems.Count == 0)
        {
            return null;
        }

        List<Item> teleportItem = myItems.FindAll(x => x is ItemTeleport);
        if (teleportItem == null || teleportItem.Count == 0)
        {
            return null;
        }
        // Casting each entry to ItemTeleport holds because the list was filtered with "is
        // ItemTeleport".
        foreach (ItemTeleport teleport in teleportItem)
        {
            if (teleport.TeleportType == ItemTeleport.Type.Beginner)
            {
                return teleport;
            }
        }
        return teleportItem[0] as ItemTeleport;
    }

    /// <summary>
    /// True when any owned teleport has Beginner type; this is the same search as GetTeleportItem
    /// without the fallback.
    /// </summary>
    public bool AreBeginnerTeleportsAvailable()
    {
        List<Item> myItems = GetMyItems(ItemCategory.Special);
        if (myItems == null || myItems.Count == 0)
        {
            return false;
        }

        List<Item> teleportItem = myItems.FindAll(x => x is ItemTeleport);
        if (teleportItem == null || teleportItem.Count == 0)
        {
            return false;
        }
        foreach (ItemTeleport teleport in teleportItem)
        {
            if (teleport.TeleportType == ItemTeleport.Type.Beginner)
            {
                return true;
            }
        }
        return false;
    }

    /// <summary>
    /// Returns the first owned quest-refresh item whose QuestType equals type, or null.
    /// </summary>
    public ItemRefreshQuests GetRefreshQuestsItem(ItemRefreshQuests.Type type)
    {
        List<Item> myItems = GetMyItems(ItemCategory.Special);
        if (myItems == null || myItems.Count == 0)
        {
            return null;
        }
        List<Item> refreshItems = myItems.FindAll(x => x is ItemRefreshQuests && ((ItemRefreshQuests)x).QuestType == type);
        if (refreshItems == null || refreshItems.Count == 0)
        {
            return null;
        }
        return refreshItems[0] as ItemRefreshQuests;
    }

    /// <summary>
    /// Runs the same search over the normal store's Special items instead of owned ones, so the
    /// result carries a store GoldCost and the owned count in Amount.
    /// </summary>
    public ItemRefreshQuests GetRefreshQuestsStoreItem(ItemRefreshQuests.Type type)
    {
        List<Item> storeItems = GetStoreItems(ItemCategory.Special);
        if (storeItems == null || storeItems.Count == 0)
        {
            return null;
        }
        List<Item> refreshItems = storeItems.FindAll(x => x is ItemRefreshQuests && ((ItemRefreshQuests)x).QuestType == type);
        if (refreshItems == null || refreshItems.Count == 0)
        {
            return null;
        }
        return refreshItems[0] as ItemRefreshQuests;
    }

    /// <summary>
    /// True when an owned Special item built as ItemBoost has a BoostName equal to boostName,
    /// compared case-sensitively. Only boosts whose built ItemCategory is Special are seen.
    /// </summary>
    public bool HasTemporaryBooster(string boostName)
    {
        List<Item> myItems = GetMyItems(ItemCategory.Special);
        if (myItems == null || myItems.Count == 0)
        {
            return false;
        }
        List<Item> boostItems = myItems.FindAll(x => x is ItemBoost);
        if (boostItems == null || boostItems.Count == 0)
        {
            return false;
        }
        foreach (ItemBoost item in boostItems)
        {
            if (item.BoostName == boostName)
            {
                return true;
            }
        }
        return false;
    }

    /// <summary>
    /// Returns the first owned ItemMarchRecall among War items, or null.
    /// </summary>
    public ItemMarchRecall GetMarchRecallItem()
    {
        List<Item> myItems = GetMyItems(ItemCategory.War);
        if (myItems == null || myItems.Count == 0)
        {
            return null;
        }
        List<Item> recallItems = myItems.FindAll(x => x is ItemMarchRecall);
        if (recallItems == null || recallItems.Count == 0)
        {
            return null;
        }
        return recallItems[0] as ItemMarchRecall;
    }

    /// <summary>
    /// Returns the first owned equip-hero-preset item among Special items, or null; the two methods
    /// below follow the same pattern for the reset presets.
    /// </summary>
    public ItemEquipHeroPreset GetEquipHeroPresetItem()
    {

        List<Item> myItems = GetMyItems(ItemCategory.Special);
        if (myItems == null || myItems.Count == 0)
        {
            return null;
        }
        List<Item> presetItem = myItems.FindAll(x => x is ItemEquipHeroPreset);
        if (presetItem == null || presetItem.Count == 0)
        {
            return null;
        }
        return presetItem[0] as ItemEquipHeroPreset;
    }
    public ItemResetHeroPreset GetResetHeroPresetItem()
    {

        List<Item> myItems = GetMyItems(ItemCategory.Special);
        if (myItems == null || myItems.Count == 0)
        {
            return null;
        }
        List<Item> presetItem = myItems.FindAll(x => x is ItemResetHeroPreset);
        if (presetItem == null || presetItem.Count == 0)
        {
            return null;
        }
        return presetItem[0] as ItemResetHeroPreset;
    }
    public ItemResetMarchPreset GetResetMarchPresetItem()
    {

        List<Item> myItems = GetMyItems(ItemCategory.Special);
        if (myItems == null || myItems.Count == 0)
        {
            return null;
        }
        List<Item> presetItem = myItems.FindAll(x => x is ItemResetMarchPreset);
        if (presetItem == null || presetItem.Count == 0)
        {
            return null;
        }
        return presetItem[0] as ItemResetMarchPreset;
    }

    /// <summary>
    /// Deletes every owned Beginner teleport by calling SubtractOwnedItem once per unit, which
    /// removes the key when the count reaches zero; other teleports are untouched. Returns at once
    /// when either JSON object is unset. Only PlayerItems changes, not the ItemDetails being
    /// iterated.
    /// </summary>
    public void RemoveBeginnerTeleports()
    {
        if (m_ItemsDetails == null || m_PlayerItems == null)
        {
            return;
        }
        JSONClass allItems = m_ItemsDetails as JSONClass;
        foreach (KeyValuePair<string, JSONNode> node in allItems.NodesWithKeys)
        {
            if (m_PlayerItems.ContainsKey(node.Key))
            {
                Item item = GetInitItem(node.Value);
                if (item == null)
                {
                    continue;
                }
                if (item is ItemTeleport)
                {
                    item.Id = node.Key;
                    item.Amount = GetItemsNoOwned(node.Key);
                    if ((item as ItemTeleport).TeleportType == ItemTeleport.Type.Beginner)
                    {
                        // Amount is read once before the loop, so a count of 3 gives three
                        // subtractions and then the key is gone; the loop bound does not shrink as
                        // the count drops.
                        for (int i = 0; i < item.Amount; i++)
                        {
                            SubtractOwnedItem(item.Id);
                        }
                    }
                }
            }
        }
    }
}
