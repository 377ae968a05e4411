using System;
using System.Linq;
using System.Text.Json.Nodes;
using SimpleJson;
using UnityEngine;
using Xunit;

// City quests (the quests window, details, collect, the guide to the tile a quest needs), the recommended quest,
// and the items window's owned and shop tabs with the resource items panel.
public class QuestTests
{
	const string Quests = "uiWindows/empireQuests";

	static GameSession Player(Action<JsonObject> change)
	{
		return new GameSession(world => change(world["newPlayer"].AsObject()));
	}

	// The quests button, the city tab, then the quest's row.
	static UIQuestDetails OpenQuest(GameSession s, int id)
	{
		UnityPlayer.Tap("uiComponents/questsButton");
		UnityPlayer.Tap(Quests + "/City Tab");
		UnityPlayer.Tap(Quests + "/cityQuests/grid/" + id);
		s.Run(0.3f);
		return s.Manager.uiScripts.uiQuestDetails;
	}

	static string Highlighted()
	{
		return SceneBuilder.Find("City View - Scroll View").GetComponentsInChildren<Transform>().Where(t => t.name == "Highlight" && t.gameObject.activeSelf).Select(t => t.parent.name).SingleOrDefault();
	}

	// Quest 2 (build a lumber camp): its details' help button closes them and highlights the first free rural tile for
	// 5 seconds; the lumber camp marker shows while its onboarding is not done.
	[Theory]
	[InlineData(false)]
	[InlineData(true)]
	public void TheGuideHighlightsTheTileForTheQuest(bool onboardingDone)
	{
		using (var s = new GameSession())
		{
			if (onboardingDone) PlayerPrefs.SetString("onboardingLumberCampCompleted", "true");
			GameManager.isOnboardingBuildAvailable = true;
			OpenQuest(s, 2);
			UnityPlayer.Tap("uiWindows/questDetails/helpQuestButton");
			GameManager.isOnboardingBuildAvailable = false;
			s.Run(0.5f);

			Assert.False(s.Manager.uiWindows.questDetails.gameObject.activeSelf);
			Assert.Equal("Tile 26", Highlighted());
			Assert.Equal("Tile 26", s.Manager.uiScripts.uiCenterChildCityView.centeredObject.name);
			Assert.Equal(!onboardingDone, s.Manager.uiComponents.uiOnboardingLumberCamp.gameObject.activeSelf);
			Transform highlight = SceneBuilder.Find("City View - Scroll View/Tile 26/Highlight").transform;
			Assert.Equal(Vector3.one, highlight.localScale);
			s.Run(5.5f);
			Assert.Equal(Vector3.zero, highlight.localScale);
		}
	}

	// Buildings: castle (tile 1), university (2), barracks (4), farms of level 2, 4 and 2 (30, 31, 32). Tiles 2-25 are urban.
	// (A train quest: TheNewPlayersTrainQuestGuidesToHisBarracks.)
	[Theory]
	[InlineData("build", 7, 1, 100, "Tile 26")]
	[InlineData("build", 10, 1, 100, "Tile 4")]
	[InlineData("upgrade", 6, 3, 100, "Tile 32")]
	[InlineData("upgrade", 6, 1, 100, "Tile 26")]
	[InlineData("research", 0, 0, 100, "Tile 3")]
	[InlineData("miscellaneous", 0, 0, 910, "signInOverlay")]
	[InlineData("miscellaneous", 0, 0, 100, "joinAlliance")]
	public void TheGuidePicksTheTileOrWindowOfTheQuestType(string type, int what, int level, int id, string shown)
	{
		using (var s = Player(p => p["buildings"] = JsonNode.Parse("[{\"tileId\":1,\"type\":1,\"level\":3},{\"tileId\":2,\"type\":11,\"level\":1},"
			+ "{\"tileId\":4,\"type\":10,\"level\":2},{\"tileId\":30,\"type\":6,\"level\":2},{\"tileId\":31,\"type\":6,\"level\":4},"
			+ "{\"tileId\":32,\"type\":6,\"level\":2}]")))
		{
			string quest = "{\"id\":" + id + ",\"requirements\":{\"type\":\"" + type + "\",\"what\":" + what + ",\"level\":" + level + "}}";
			s.Manager.uiScripts.uiQuestHelper.QuestGuide(new CityQuest(JSON.Parse(quest)));
			s.Run(0.3f);

			if (shown.StartsWith("Tile")) Assert.Equal(shown, Highlighted());
			else Assert.True(SceneBuilder.Find("uiWindows/" + shown).activeSelf);
		}
	}

	// A new player has no university: a research quest's guide, or a search for the university, highlights nothing.
	[Theory]
	[InlineData(false)]
	[InlineData(true)]
	public void WithoutTheBuildingTheGuideHighlightsNothing(bool search)
	{
		using (var s = new GameSession())
		{
			if (search) s.Manager.uiScripts.uiQuestHelper.FindBuilding(11);
			else s.Manager.uiScripts.uiQuestHelper.QuestGuide(new CityQuest(JSON.Parse("{\"id\":100,\"requirements\":{\"type\":\"research\"}}")));
			s.Run(0.3f);
			Assert.Null(Highlighted());
		}
	}

	// Quest 31 is done: its details offer collect; collecting drops it from the list and its rewards reach the player,
	// the XP with the lord XP booster (15 %).
	[Fact]
	public void ACompletedQuestIsCollected()
	{
		using (var s = Player(p =>
		{
			p["completedQuests"] = JsonNode.Parse("[31]");
			p["boosts"] = JsonNode.Parse("[{\"name\":\"lordXpBooster\",\"value\":15,\"timeLeft\":3600}]");
		}))
		{
			UIQuestDetails details = OpenQuest(s, 31);
			Assert.True(details.collectButton.activeSelf);
			Assert.False(details.helpQuestButton.activeSelf);

			UnityPlayer.Tap("uiWindows/questDetails/collectButton");
			Assert.Equal(new[] { "47", "2" }, s.Manager.uiWindows.cityQuests.GetComponent<UICityQuests>().grid.GetChildList().Select(t => t.name));
			Assert.False(details.gameObject.activeSelf);
			s.RunUntil(() => Game.Instance.getResource(ResourceType.Food).Amount == 6000);

			JsonObject me = s.Me;
			Assert.Equal(new[] { 150, 115 }, new[] { GameServer.Int(me["power"]), GameServer.Int(me["hero"]["xp"]) });
			Assert.DoesNotContain(s.Manager.cityQuests, q => q.GetID() == 31);
		}
	}

	// Quest 2 gives power 20, XP 50 and wood 500 and is not done: those rows only, the XP with the lord XP booster.
	[Theory]
	[InlineData(0, "XP: 50")]
	[InlineData(15, "XP: 57")]
	public void TheDetailsShowTheNonZeroRewards(int booster, string xp)
	{
		using (var s = Player(p => p["boosts"] = JsonNode.Parse("[{\"name\":\"lordXpBooster\",\"value\":" + booster + ",\"timeLeft\":3600}]")))
		{
			UIQuestDetails details = OpenQuest(s, 2);

			Assert.Equal("Build a Lumber Camp", details.shortDescription.text);
			Assert.Equal(new[] { "Power: 20", xp, "Wood: 500" }, new[] { details.Power, details.XP, details.Food, details.Stone, details.Iron, details.Wood, details.Silver }
				.Where(r => r.activeSelf).Select(r => r.GetComponent<UILabel>().text));
			Assert.False(details.collectButton.activeSelf);
			Assert.True(details.helpQuestButton.activeSelf);
		}
	}

	// A new player's train quest guides to the barracks he starts with.
	[Fact]
	public void TheNewPlayersTrainQuestGuidesToHisBarracks()
	{
		using (var s = new GameSession())
		{
			OpenQuest(s, 31);
			UnityPlayer.Tap("uiWindows/questDetails/helpQuestButton");
			s.Run(0.3f);

			Assert.Equal("Tile 5", Highlighted());
		}
	}

	// The HUD shows the recommended quest (a tap opens its details); its advisor pops in a few seconds after the start,
	// then the bubble fades in; the arrow shows on demand. The quests window's tabs show one list each.
	[Fact]
	public void TheRecommendedQuestAnimatesAndTheTabsPickTheList()
	{
		using (var s = new GameSession())
		{
			Assert.Equal("Train troops", SceneBuilder.Find("uiComponents/highlightRecommendedQuest/descriptionLabel").GetComponent<UILabel>().text);
			UnityPlayer.Tap("uiComponents/highlightRecommendedQuest");
			s.Run(0.3f);
			Assert.Equal("Train troops", s.Manager.uiScripts.uiQuestDetails.shortDescription.text);
			UIWindow.GoBack();
			UIRecommendedQuest recommended = s.Manager.uiComponents.highlightRecommendedQuest.GetComponent<UIRecommendedQuest>();
			s.RunUntil(() => recommended.speechBubble.GetComponent<TweenAlpha>() != null);
			Assert.Equal(Vector3.one, recommended.advisor.transform.localScale);
			recommended.ShowQuestArrow();
			Assert.True(recommended.arrow.activeSelf);
			recommended.DeactivateArrow();
			Assert.False(recommended.arrow.activeSelf);

			UnityPlayer.Tap("uiComponents/questsButton");
			UnityPlayer.Tap(Quests + "/Daily Tab");
			Assert.True(s.Manager.uiWindows.dailyQuests.gameObject.activeSelf);
			Assert.False(s.Manager.uiWindows.cityQuests.gameObject.activeSelf);
			UnityPlayer.Tap(Quests + "/City Tab");
			Assert.True(s.Manager.uiWindows.cityQuests.gameObject.activeSelf);
			Assert.False(s.Manager.uiWindows.dailyQuests.gameObject.activeSelf);
		}
	}

	static string[] Rows(string tab)
	{
		return SceneBuilder.Find("uiWindows/items/" + tab).GetComponent<UIItemsTabContent>().grid.GetChildList().Select(t => t.name).ToArray();
	}

	// Owned: two speed-ups, five food packs, an equip preset item. Each tab lists its category, the shop's by order.
	[Fact]
	public void TheItemTabsListOwnedAndShopItemsAndTheResourcePanelPicksItsResource()
	{
		using (var s = Player(p => p["items"] = JsonNode.Parse("{\"1\":2,\"2\":5,\"4\":1}")))
		{
			UnityPlayer.Tap("uiComponents/mainUi/itemsButton");
			s.Run(0.3f);

			const string Mine = "My Items - Tab Content/", Shop = "Shop - Tab Content/";
			Assert.Equal(new[] { "4" }, Rows(Mine + "1. Special"));
			Assert.Equal(new[] { "2" }, Rows(Mine + "2. Resources"));
			Assert.Equal(new[] { "1" }, Rows(Mine + "3. Speed Ups"));
			Assert.Empty(Rows(Mine + "4. War"));
			Assert.True(SceneBuilder.Find("uiWindows/items/" + Mine + "4. War/noItemsContainer").activeSelf);
			UIItem speedUps = SceneBuilder.Find("uiWindows/items/" + Mine + "3. Speed Ups/grid/1").GetComponent<UIItem>();
			UIItem food = SceneBuilder.Find("uiWindows/items/" + Mine + "2. Resources/grid/2").GetComponent<UIItem>();
			Assert.Equal(new[] { "2", "5" }, new[] { speedUps.amountLabel.text, food.amountLabel.text });
			Assert.Equal(new[] { false, true }, new[] { speedUps.useButton.gameObject.activeSelf, food.useButton.gameObject.activeSelf });
			Assert.Equal(new[] { "4", "5", "3" }, Rows(Shop + "1. Special"));
			UIItem shopItem = SceneBuilder.Find("uiWindows/items/" + Shop + "1. Special/grid/3").GetComponent<UIItem>();
			Assert.Equal("50", shopItem.priceLabel.text);
			Assert.True(shopItem.buyButton.gameObject.activeSelf);

			UnityPlayer.Tap("uiComponents/mainUi/resourcesButton");
			UnityPlayer.Tap("uiWindows/resourcesItems/Wood");
			Assert.Equal("5,000", s.Manager.uiScripts.uiResourcesAmount.amountLabel.text);
			UnityPlayer.Tap("uiWindows/resourcesItems/Iron");
			Assert.Equal("1,000", s.Manager.uiScripts.uiResourcesAmount.amountLabel.text);
		}
	}

	static ItemsHandler Items(string owned)
	{
		JSONNode catalogue = JSON.Parse(System.IO.File.ReadAllText(System.IO.Path.Combine(AppContext.BaseDirectory, "world.json")))["catalogue"]["items"];
		return new ItemsHandler { ItemDetails = catalogue["details"], StoreItems = catalogue["store"], PlayerItems = JSON.Parse(owned) };
	}

	// Items 1 speed-up, 2 food, 3 reset march preset, 4 equip and 5 reset lord preset (special).
	[Theory]
	[InlineData("{\"1\":2,\"4\":1}", ItemsHandler.ItemCategory.Special, "4", "4,5,3")]
	[InlineData("{\"1\":2,\"4\":1}", ItemsHandler.ItemCategory.Speedup, "1", "1")]
	[InlineData("{}", ItemsHandler.ItemCategory.War, "", "")]
	public void ItemQueriesPickTheCategory(string owned, ItemsHandler.ItemCategory category, string mine, string store)
	{
		ItemsHandler items = Items(owned);

		Assert.Equal(mine, string.Join(",", items.GetMyItems(category).Select(i => i.Id)));
		Assert.Equal(store, string.Join(",", items.GetStoreItems(category).OrderBy(i => i.OrderIndex).Select(i => i.Id)));
		Assert.Equal(owned.Contains("\"4\""), items.GetEquipHeroPresetItem() != null);
	}

	[Theory]
	[InlineData("add", 2, 3)]
	[InlineData("add", 0, 1)]
	[InlineData("subtract", 2, 1)]
	[InlineData("subtract", 1, 0)]
	[InlineData("subtract", 0, 0)]
	[InlineData("refresh", 2, 7)]
	[InlineData("refresh", 2, 0)]
	public void OwnedCountsFollowTheUpdates(string update, int owned, int expected)
	{
		ItemsHandler items = Items(owned == 0 ? "{}" : "{\"1\":" + owned + "}");
		if (update == "add") items.AddOwnedItem("1");
		else if (update == "subtract") items.SubtractOwnedItem("1");
		else items.RefreshOwnedItem("1", expected);

		Assert.Equal(expected, items.GetItemsNoOwned("1"));
		Assert.Equal(expected > 0, items.GetMyItems(ItemsHandler.ItemCategory.Speedup).Any());
	}
}
