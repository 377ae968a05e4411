/*
 * Checks the model and handler classes directly on JSON shaped like server messages, without a
 * GameSession: heroes and hero tables, equipment, knights, battle and alliance reports, item
 * catalogues, store packs and speed bonuses. The constructor resets the engine loop and points
 * PlayerPrefs at a freshly emptied temporary folder. It also resets Game.Instance's data and
 * clears two static item dictionaries, so the singleton and statics start alike in every test. J
 * rewrites single quotes as double quotes so the JSON can sit in C# strings without escaping.
 * Items seeds Game.Instance.Items with a small shared catalogue.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using SimpleJson;
using UnityEngine;
using Xunit;

// The rules of the game's model classes, on JSON in the shape the server sends.
public class ModelTests
{
	/// <summary>
	/// The process id in the folder name keeps separate test processes from sharing prefs.
	/// </summary>
	static readonly string Prefs = Path.Combine(Path.GetTempPath(), "game-tests-" + Environment.ProcessId);

	// A clean engine, with PlayerPrefs in an emptied temporary folder.
	internal static void Clean()
	{
		EngineLoop.Reset();
		// Deleted recursively, so no prefs from an earlier test survive.
		if (Directory.Exists(Prefs)) Directory.Delete(Prefs, true);
		PlayerPrefs.Folder = Prefs;
	}

	public ModelTests()
	{
		Clean();
		Game.Instance.ResetGameData();
		ItemsHandler.BoostsInActiveStorePacks.Clear();
		ItemsHandler.PromoPacksWithTempBoosts.Clear();
	}

	/// <summary>
	/// Every single quote is replaced, so a value written this way cannot contain an apostrophe.
	/// </summary>
	public static JSONNode J(string text) { return JSON.Parse(text.Replace('\'', '"')); }

	// Forced HD wins over forced SD and the small screen (the screen sizes and forced SD: SettingsTests).
	[Fact]
	public void ForcedHdWinsOverForcedSdOnASmallScreen()
	{
		// A 480 x 800 screen with both flags forced; the static flags are reset in finally even
		// when the assert fails.
		Screen.width = 480;
		Screen.height = 800;
		Atlas.forceHD = Atlas.forceSD = true;
		try { Assert.Equal(Atlas.AtlasType.HD, Atlas.GetAtlasType()); }
		finally { Atlas.forceHD = Atlas.forceSD = false; }
	}

	[Theory]
	[InlineData("resting", Hero.HeroStatus.Resting)]
	[InlineData("captured", Hero.HeroStatus.Captured)]
	[InlineData("marching", Hero.HeroStatus.InMarch)]
	public void HeroReadsLevelPointsAndStatus(string status, Hero.HeroStatus expected)
	{
		// Skill levels come as a string ('2') and a number (3); all skill points are 1 unspent + 2
		// + 3 = 6.
		var hero = new Hero(J("{'level':4,'xp':1200,'sp':1,'skills':{'1':'2','3':3},'status':'" + status + "'}"));
		Assert.Equal(4, hero.Level);
		Assert.Equal(1200UL, hero.CurrentLevelXP);
		Assert.Equal(expected, hero.Status);
		Assert.Equal(6, hero.GetAllSkillPoints());
		// The two-argument constructor reads the status in the same way.
		Assert.Equal(expected, new Hero(J("{'status':'" + status + "'}"), J("{}")).Status);
	}

	[Fact]
	public void SkillPointsGoToTheHeroOrToAPreset()
	{
		var hero = new Hero(J("{'sp':2,'skills':{'1':2}}"));
		// Starting from 2 points and skill 1 at level 2: skill 1 goes to 3, skill 5 to 1, and no
		// points are left.
		hero.AddPointToSkill(1);
		hero.AddPointToSkill(5);
		Assert.Equal(new[] { 3, 1, 0 }, new[] { hero.GetSkillCurrentLevel(1), hero.GetSkillCurrentLevel(5), hero.AvailableSkillPoints });
		hero.RemovePointFromSkill(1);
		Assert.Equal(2, hero.GetSkillCurrentLevel(1));

		var presets = Game.Instance.HeroPresets;
		presets.AvailableSkillsPresets.Add(new SkillsPresetDefinition(J("{'slot':4,'name':'War','preset':{'7':5}}")));
		// Slot 4's preset sets skill 7 to 5; slot 2 has no preset, so skill 1 reads 0 there.
		Assert.Equal(5, hero.GetSkillCurrentLevel(7, true, 4));
		Assert.Equal(0, hero.GetSkillCurrentLevel(1, true, 2));
		presets.SkillsPresetDefinition.RemainingSkillPoints[2] = 3;
		hero.AddPointToSkill(1, 2, true);
		hero.AddPointToSkill(1, 2, true);
		// Two points go into slot 2's preset, leaving 1 of its 3, while the hero's own skill 1
		// stays at 2.
		Assert.Equal(new[] { 2, 1, 2 }, new[] { hero.GetSkillCurrentLevel(1, true, 2), presets.SkillsPresetDefinition.RemainingSkillPoints[2], hero.GetSkillCurrentLevel(1) });
	}

	[Fact]
	public void HeroTablesGiveCapsRewardsAndSkillLimits()
	{
		var handler = new HeroHandler();
		handler.SetHeroLevelsDetails(J("{'1':{'requiredXp':1000,'rewards':{'sp':1,'power':10}},'3':{'requiredXp':6000,'rewards':{'sp':2,'power':30}},'2':{'requiredXp':3000}}"));
		handler.SetHeroSkillsDetails(J("{'4':{'maxLevel':5,'levels':{'2':'1.5'},'unlockedBy':{'1':3}}}"));
		// The levels arrive out of order; the highest key, 3, is the max level.
		Assert.Equal(3, handler.HeroMaxLevel);
		// Level 3's cap is its requiredXp of 6000; level 9, beyond the table, gives 10000.
		Assert.Equal(new[] { 6000UL, 10000UL }, new[] { handler.GetLevelExperienceCap(3), handler.GetLevelExperienceCap(9) });
		Assert.Equal(new Vector2(2, 30), handler.GetLevelUpRewards(3));
		// Level 2 has no rewards entry, so it yields Vector2.zero.
		Assert.Equal(Vector2.zero, handler.GetLevelUpRewards(2));
		// Skill 8 is not in the table and gets max level 1.
		Assert.Equal(new[] { 5, 1 }, new[] { handler.GetSkillMaxLevel(4), handler.GetSkillMaxLevel(8) });
		// The level value parses from the string '1.5'; level 3 is missing and gives 0.
		Assert.Equal(new[] { 1.5f, 0f }, new[] { handler.GetSkillReward(4, 2), handler.GetSkillReward(4, 3) });
		Assert.Equal(new Vector2(1, 3), handler.GetSkillUnlockedBy(4).Single());

		int updates = 0;
		Action count = () => updates++;
		// The event is static, so the counter is removed right after SetHero; one call raises it
		// once.
		HeroHandler.heroUpdate += count;
		handler.SetHero(new Hero(J("{'level':2,'sp':1}")));
		HeroHandler.heroUpdate -= count;
		Assert.Equal(1, updates);
		Assert.Equal(2, handler.Hero.Level);
	}

	[Fact]
	public void EquipmentLevelsGiveTheNextLevelsNeeds()
	{
		var item = new EquipmentItemDefinition().Init(J("{'id':1,'name':'Iron Helmet','type':'Helmet','group':'set1','maxLevel':3,'levels':{"
			+ "'1':{'time':30,'silver':100,'requirements':1,'bonuses':{'2':'1.5'}},'2':{'time':60,'silver':200,'requirements':2,'bonuses':{}},"
			+ "'3':{'time':90,'silver':300,'requirements':3,'bonuses':{}}}}"));
		// The type is lower-cased.
		Assert.Equal("helmet", item.ItemType);
		// Index i reads level i + 1's requirements: 0, 1, 2 give 1, 2, 3, and 3 is past maxLevel
		// and gives 0.
		Assert.Equal(new[] { 1, 2, 3, 0 }, new[] { 0, 1, 2, 3 }.Select(item.GetRequiredQuantity));
		Assert.Equal(new KeyValuePair<int, float>(2, 1.5f), item.Levels[0].BonusesList.Single());
		Assert.Equal(new[] { 60, 200 }, new[] { item.Levels[1].UpgradeTime, item.Levels[1].SilverCost });
	}

	[Theory]
	[InlineData(1, "mercenary_robin_hood_avatar", "mercenary_robin_hood")]
	[InlineData(3, "mercenary_joan_of_arc_avatar", "mercenary_joana_of_arc")]
	[InlineData(4, "", "")]
	public void KnightPicturesFollowItsPosition(int position, string avatar, string image)
	{
		// Positions 1 and 3 map to fixed picture names, position 4 to empty strings; the bonus
		// parses from '12.5'.
		var knight = new Knight(2, J("{'position':" + position + ",'available':true,'name':'Robin','bonusType':19,'bonusValue':'12.5','duration':3600,'cost':100}"));
		Assert.Equal(avatar, knight.Avatar);
		Assert.Equal(image, knight.Image);
		Assert.True(knight.IsAvailable && !knight.IsHired);
		Assert.Equal(12.5f, knight.BonusValue);
	}

	[Theory]
	[InlineData("attack", 7, "attacker", BattleResult.Win, "food")]
	[InlineData("attack", 8, "attacker", BattleResult.Loss, "wood")]
	[InlineData("attack", 8, "none", BattleResult.Draw, "wood")]
	[InlineData("rally", 7, "attacker", BattleResult.Win, "food")]
	[InlineData("rally", 8, "attacker", BattleResult.Loss, "wood")]
	[InlineData("rally", 8, "none", BattleResult.Draw, "wood")]
	public void BattleReportIsReadFromThePlayersSide(string type, int userId, string winner, BattleResult result, string resource)
	{
		// User 7 is the attacker and user 8 the defender, so the same report is read from either
		// side.
		Game.Instance.User = new User(J("{'id':" + userId + "}"));
		// Winner 'attacker' is a win for 7 and a loss for 8, and 'none' is a draw. The resource
		// shown is the attacker's food gained or the defender's wood lost.
		var report = new BattleReport(J("{'id':1,'type':'" + type + "','details':{'winner':'" + winner + "','targetType':'Wonder',"
			+ "'attacker':{'id':7,'name':'A','allianceAcronym':'RT','resourcesGained':{'food':500},'members':[{'id':7,'name':'A'}]},"
			+ "'defender':{'id':8,'name':'D','resourcesLost':{'wood':300},'troopsInjuredAmount':30,'troopsKilledAmount':20,'members':[{'id':8,'name':'D'}]}}}"));
		Assert.Equal(result, report.IsWinner);
		Assert.Equal(resource, report.ResourcesResult.NodesWithKeys.Single().Key);
		// 30 injured + 20 killed = 50 troops lost.
		Assert.Equal(50, report.DefenderTroopsLostAmount);
		// The acronym is wrapped as "<RT>"; the defender has none, giving "".
		Assert.Equal("<RT>", report.AttackerAllianceAcronym);
		Assert.Equal("", report.DefenderAllianceAcronym);
		Assert.Equal(ReportTargetType.Wonder, report.TargetType);
	}

	[Theory]
	[InlineData("{'items':[{'id':'1','amount':2}],'rank':3,'scope':'kvk','level':4}", 3u, true, true, 4u)]
	[InlineData("{'items':[{'id':'1','amount':2}],'scope':'kingdom'}", 0u, false, false, 0u)]
	public void AllianceReportsReadRankScopeAndGiftLevel(string details, uint rank, bool top10, bool kvk, uint giftLevel)
	{
		// The same JSON feeds both report types. No rank reads as 0 and not top 10, and scope
		// 'kvk' sets IsKvk.
		var json = J("{'id':3,'createdAt':'2024-05-01T10:00:00.000Z','details':" + details + "}");
		var prize = new AllianceEventPrizeReport(json);
		Assert.Equal(1, prize.Rewards.Count);
		Assert.Equal(rank, prize.Rank);
		Assert.Equal(top10, prize.IsTop10Prize);
		Assert.Equal(kvk, prize.IsKvk);
		Assert.Equal(giftLevel, new AllianceGiftLevelReport(json).GiftLevel);
	}

	public static ItemsHandler Items()
	{
		var items = Game.Instance.Items;
		// Items 2 and 3 are resource packs of 1000 and 300 with shop prices 100 and 30; item 7 is
		// a speed-up priced 10. The player owns a beginner and an advanced teleport.
		items.ItemDetails = J("{'1':{'category':'gold','orderIndex':1,'quantity':100},'2':{'category':'resources','orderIndex':2,'quantity':1000,'type':1},"
			+ "'3':{'category':'resources','orderIndex':1,'quantity':300,'type':1},'4':{'category':'teleport','type':'advanced'},"
			+ "'5':{'category':'teleport','type':'beginner'},'6':{'category':'trainingSpeedBooster','orderIndex':1,'name':'TrainBoost'},"
			+ "'7':{'category':'speedUp','orderIndex':3,'quantity':60,'name':'SpeedUp'},'8':{'category':'bookOfWarPack'},'9':{'category':'mystery'}}");
		items.StoreItems = J("{'2':100,'3':30,'7':10,'8':5}");
		items.PlayerItems = J("{'4':1,'5':2,'8':1}");
		return items;
	}

	[Theory]
	[InlineData("1", typeof(ItemGold), 1)]
	[InlineData("2", typeof(ItemResource), 62)]
	[InlineData("5", typeof(ItemTeleport), 0)]
	[InlineData("6", typeof(ItemBoost), 161)]
	[InlineData("7", typeof(ItemSpeedUp), 73)]
	[InlineData("9", null, 0)]
	[InlineData("10", null, 0)]
	public void CatalogueEntriesBecomeTypedItems(string id, Type type, int orderIndex)
	{
		// Item 9 (mystery) and the absent item 10 give null. The expected OrderIndex adds a
		// per-category amount to the catalogue's orderIndex: 2 becomes 62, 7 becomes 73, 6 becomes
		// 161, and gold keeps 1.
		Item item = Items().GetItem(id);
		Assert.Equal(type, item?.GetType());
		if (item != null) Assert.Equal(orderIndex, item.OrderIndex);
	}

	// What the tabs and counts do not show (QuestTests): gold buys the dearest resource packs first, a beginner
	// teleport is picked before the others, and an owned item is listed as the player's, with its shop price.
	[Fact]
	public void GoldBuysTheDearestPacksFirstAndOwnedItemsListAsThePlayers()
	{
		var items = Items();
		// Worked example with 250 gold: two 1000 packs at 100 each leave 50, which buys one 300
		// pack at 30, giving 2300. With the third argument at 1 it is one of each, 1300.
		Assert.Equal(2 * 1000 + 300, items.GetResourceItemsForGold(1, 250));
		Assert.Equal(1000 + 300, items.GetResourceItemsForGold("resources", 250, 1));
		// A beginner teleport is picked while one is owned; after removing them, the advanced one
		// is.
		Assert.Equal(ItemTeleport.Type.Beginner, items.GetTeleportItem().TeleportType);
		items.RemoveBeginnerTeleports();
		Assert.Equal(ItemTeleport.Type.Advanced, items.GetTeleportItem().TeleportType);

		items.AddOwnedItem("7");
		var speedUp = items.GetMyAndStoreItems(ItemsHandler.ItemCategory.Speedup).Single();
		// The owned speed-up is listed once, as the player's, still showing its shop price of 10.
		Assert.Equal(new object[] { 1, ItemKind.MyItem, 10 }, new object[] { speedUp.Amount, speedUp.ItemKind, speedUp.GoldCost });
		items.SubtractOwnedItem("7");
		// Subtracting the only owned copy turns it back into a shop item.
		Assert.Equal(ItemKind.StoreItem, items.GetMyAndStoreItems(ItemsHandler.ItemCategory.Speedup).Single().ItemKind);
	}

	// (The default store's id and the pack types: StoreTests.TheServersPacksAreListedWithTheStorePricesAndTimers.)
	[Theory]
	[InlineData(IAPStoreManager.Stores.NAVER, "n_gold")]
	[InlineData(IAPStoreManager.Stores.OneStore, "")]
	public void GoldPackIsNamedAfterItsGoldAndPicksTheStoresId(IAPStoreManager.Stores store, string productId)
	{
		// DeployStore is static, so it is restored in finally.
		IAPSettings.Instance.DeployStore = store;
		try
		{
			var pack = new IAPStoreProductFormatter(J("{'internalId':'12','gold':1000,'goldBonus':250,'externalId':{'android':'gold_1000','naver':'n_gold'}}"));
			// One store case has its own key under externalId and gets 'n_gold'; the other has no
			// key and gets "".
			Assert.Equal(productId, pack.ProductId);
			// The name is the gold with a thousands separator; the bonus is a second offering
			// line.
			Assert.Equal("1,000 Gold", pack.PackName);
			Assert.Equal(new[] { "1,000 Gold", "250 Gold Bonus" }, pack.ProductOffering.Select(o => o.displayText));
			Assert.False(pack.HasTimer || pack.IsUniqueOffer);
		}
		finally { IAPSettings.Instance.DeployStore = IAPStoreManager.Stores.GoogleIOS; }
	}

	[Fact]
	public void SubscriptionShowsTheWholeTermsGold()
	{
		// Seeds the catalogue so item 7 in the daily rewards can be resolved.
		Items();
		var pack = new IAPStoreProductFormatter(J("{'dailyRewards':{'gold':100,'days':30,'items':[{'id':'7','amount':2}]}}"));
		// 100 gold a day for 30 days shows as 3,000, and 2 items a day become 60.
		Assert.Equal("3,000 Gold", pack.PackName);
		Assert.Equal(new[] { 100, 30 }, new[] { pack.GoldAmount, pack.DaysSubscription });
		Assert.Equal(new[] { "30", "60" }, pack.ProductOffering.Select(o => o.displayAmount));
	}

	[Fact]
	public void PromoPackKeepsItsItemsBoostsAndTimers()
	{
		Items();
		// The 'vip' store group picks fakeTimer 30 over the default 60.
		Game.Instance.StoreGroup = "vip";
		var pack = new IAPStoreProductFormatter(J("{'externalId':{'android':'promo'},'items':[{'id':'6','amount':1},{'id':'99','amount':3}],"
			+ "'timeLeft':3600,'duration':600,'endAt':'2030-01-02T03:04:05.000Z','position':2,'fakeTimer':{'default':60,'vip':30}}"));
		// Both items are kept, but only item 6, which is in the catalogue, becomes an offering.
		Assert.Equal(2, pack.ProductItems.Count);
		Assert.Single(pack.ProductOffering);
		// The pack registers item 6 in the two static dictionaries, keyed by id, with its category
		// and the pack's product id.
		Assert.Equal("trainingSpeedBooster", ItemsHandler.BoostsInActiveStorePacks["6"]);
		Assert.Equal("promo", ItemsHandler.PromoPacksWithTempBoosts["6"]);
		Assert.True(pack.HasTimer && pack.IsUniqueOffer);
		Assert.Equal(new DateTime(2030, 1, 2, 3, 4, 5, DateTimeKind.Utc), pack.ExpireDate);
		Assert.Equal(new[] { 2, 30 }, new[] { pack.Position, pack.FakeTimerDuration });

		// The product is built from the formatter's fields; TimeLeft counts down from the pack's
		// timeLeft of 3600, so it falls just below it.
		var product = new IAPStoreProduct(pack.PackType, pack.ProductBackEndId, pack.ProductId, pack.PackName, pack.GoldAmount, pack.DaysSubscription,
			pack.ProductOffering, pack.ProductItems, pack.IsUniqueOffer, pack.Position, pack.StartDate, pack.EndDate, pack.SpecialTitle,
			pack.SpecialTitleDescription, pack.ExpireDate);
		Assert.True(product.HasTimer);
		Assert.InRange(product.TimeLeft, 3590, 3600);
		Assert.Equal(0, product.StartsIn);
	}

	[Fact]
	public void SpeedBonusesShortenTrainingAndResearch()
	{
		var b = new Bonuses(J("{'19':'33','28':50}"));
		// Worked numbers: 3600 / 1.33 = 2706.8 gives 2707 for training with bonus 19, and 3600 /
		// 1.5 = 2400 for research with bonus 28.
		Assert.Equal(2707, b.GetTrainingRealTime(3600));
		Assert.Equal(2400, b.GetResearchRealTime(3600));
	}
}
