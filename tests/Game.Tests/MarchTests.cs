/*
 * Drives the march flow end to end through a GameSession, with the Arthur login and the world
 * built around him. Each test opens the kingdom map, taps a tile and fills the troop selector by
 * typing into its inputs, then starts the march. It then checks both the UI and the march timers
 * the server stores for the player. The helpers form a chain: Arthur seeds the world, OpenMap
 * waits for the tiles to load, Target opens the selector, Troops types amounts, Start taps start
 * and waits, and Selected reads the four sliders back as one comma string. Every read of server
 * state here takes the lock on s.Server.World.
 */
using System;
using System.Linq;
using System.Text.Json.Nodes;
using I2.Loc;
using SimpleJson;
using UnityEngine;
using Xunit;

// Marches from the kingdom map: tap a tile, the troop selector (sliders, QueueMax, lord), start; rallies, trade, presets.
public class MarchTests
{
	/// <summary>
	/// Path prefix of the troop selector window; its grid inputs, labels and buttons are all found
	/// under it.
	/// </summary>
	const string Selector = "uiWindows/marchTroopSelector";

	// Logged in as Arthur (world.json, castle at 100,100 of kingdom 1). Around him: his ally Lancelot's castle at
	// 101:102 (embassy and hall of war level 1), Morgana's castle moved to 99:98, the monster at 102:101, the food
	// point at 98:102 (3000), a wonder at 100:98, an iron point Morgana holds at 98:98 and her gathering at 102:98.
	internal static GameSession Arthur(Action<JsonObject> change = null)
	{
		// The callback edits the world JSON before the session starts; the caller's change runs
		// last, so it can override anything set here.
		return GameSession.As("device-arthur", world =>
		{
			JsonArray players = world["players"].AsArray();
			// Lancelot starts as a deep copy of the first player, so he inherits every field; id,
			// name, device, position and buildings are then overwritten so he is a separate player
			// at 101:102.
			JsonObject lancelot = players[0].DeepClone().AsObject();
			lancelot["id"] = 3;
			lancelot["name"] = "Lancelot";
			lancelot["deviceId"] = "device-lancelot";
			lancelot["x"] = 101;
			lancelot["y"] = 102;
			lancelot["buildings"] = JsonNode.Parse("[{\"tileId\":1,\"type\":1,\"level\":12},{\"tileId\":2,\"type\":16,\"level\":1},{\"tileId\":3,\"type\":17,\"level\":1}]");
			players.Add(lancelot);
			// players[1] is Morgana, moved next to Arthur so her castle shows on the same map
			// view.
			players[1]["x"] = 99;
			players[1]["y"] = 98;
			foreach (string tile in new[] { "{\"kind\":\"wonder\",\"x\":100,\"y\":98,\"protected\":true}",
				"{\"kind\":\"gatherPoint\",\"x\":98,\"y\":98,\"resource\":\"Iron\",\"level\":1,\"quantity\":500,\"owner\":\"Morgana\"}",
				"{\"kind\":\"gathering\",\"x\":102,\"y\":98,\"resource\":\"Wood\",\"level\":1,\"owner\":\"Morgana\",\"ownerId\":2,\"allianceId\":2}" })
			{
				JsonObject node = JsonNode.Parse(tile).AsObject();
				// Each added tile gets k = 1, the kingdom Arthur is in, so it is served on his
				// map.
				node["k"] = 1;
				world["map"].AsArray().Add(node);
			}
			// Runs after all the defaults, so a test's tweak to the catalogue or to players wins.
			change?.Invoke(world);
		});
	}

	// Opens the map with the switch view button; a tile shows once its cell came from the server.
	internal static void OpenMap(GameSession s, params string[] tiles)
	{
		// The button switches views, so it is tapped only when the kingdom view is not already
		// showing.
		if (!s.Manager.uiComponents.kingdomView.activeSelf)
		{
			UnityPlayer.Tap("uiComponents/switchViewButton");
		}
		// A tile counts as loaded once it exists and its cacheResource is no longer the base
		// MapCacheResource type; with no tile names, All is true at once and nothing is waited
		// for.
		s.RunUntil(() => tiles.All(t => Tile(t) != null && Tile(t).cacheResource.GetType() != typeof(MapCacheResource)));
	}

	internal static WorldTile Tile(string name)
	{
		// Grid children are named "x:y", so "98:102" finds that tile; a missing object gives null
		// instead of throwing.
		GameObject tile = SceneBuilder.Find("uiComponents/kingdomView/grid/" + name);
		return tile == null ? null : tile.GetComponent<WorldTile>();
	}

	// The tile's tap, then the troop selector as the tile's details modal opens it.
	static UISelectMarchTroops Target(GameSession s, string tile, March.Type type = March.Type.None)
	{
		OpenMap(s, tile);
		UnityPlayer.Tap("uiComponents/kingdomView/grid/" + tile);
		// With the default type None, the selector takes the march type from the tile at that grid
		// position, as TheMarchTypeFollowsTheTile checks; the short run lets the window open.
		s.Manager.uiScripts.uiSelectMarchTroops.ShowSelectMarchTroops(type, Tile(tile).GetGridPosition());
		s.Run(0.2f);
		return s.Manager.uiScripts.uiSelectMarchTroops;
	}

	// Types the amounts of tier 1 types 1, 2, ... in their inputs.
	static void Troops(params int[] amounts)
	{
		for (int i = 0; i < amounts.Length; i++)
		{
			// UnityPlayer.Type gets the path and the text in one string, split at the space: for
			// amounts (150, 0, 20) the inputs of 8_1, 8_2 and 8_3 get 150, 0 and 20.
			UnityPlayer.Type(Selector + "/grid/8_" + (i + 1) + "/selectedNrOfSoldiersLabel " + amounts[i]);
		}
	}

	static string Selected()
	{
		// Always reads the four sliders 8_1 to 8_4, so fewer typed amounts still give four values,
		// such as "150,150,0,0".
		return string.Join(",", Enumerable.Range(1, 4).Select(i => SceneBuilder.Find(Selector + "/grid/8_" + i).GetComponent<UISelectMarchTroopsItem>().currentSliderValue));
	}

	// The marches the server holds for a player.
	static JsonObject[] Marches(GameSession s, int player = 1)
	{
		// The timers are deep-cloned inside the lock, so the returned objects do not share nodes
		// with the server's world once the lock is released.
		lock (s.Server.World)
		{
			// Only timers whose key starts with "march_" count; the player's other timers are
			// ignored.
			return s.Server.Obj(s.Server.Player(player), "timers").Where(t => t.Key.StartsWith("march_")).Select(t => t.Value.DeepClone().AsObject()).ToArray();
		}
	}

	// The rally window of the ally's rally, then its join button.
	static void JoinLancelotsRally(GameSession s, int kingdom, uint room = 0)
	{
		// Opens rally 5, owned by player 3 at 101:102 in the given kingdom, then the selector as
		// RallyJoin. A room above 0 caps the march size: 300 shows as "0 / 300".
		s.Manager.uiScripts.uiRally.OpenRallyDetailsByID(5, new Rally(JSON.Parse("{\"id\":5,\"owner\":{\"id\":3,\"name\":\"Lancelot\",\"k\":" + kingdom + ",\"x\":101,\"y\":102}}")));
		s.Manager.uiScripts.uiSelectMarchTroops.ShowSelectMarchTroops(March.Type.RallyJoin, new Vector2(), room);
		s.Run(0.2f);
	}

	static void Start(GameSession s, int marches = 1)
	{
		// Returns once the server holds at least `marches` marches, or a confirmation modal or a
		// notification is showing, so it also returns on warnings and refusals. Callers pass the
		// running count when earlier marches already exist.
		UnityPlayer.Tap(Selector + "/startMarchButton");
		s.RunUntil(() => Marches(s).Length >= marches || SceneBuilder.Find("uiModals/generalModalWithConfirmation").activeSelf || UINotification.Instance.gameObject.activeSelf);
	}

	[Fact]
	public void GatherMarchGoesWithTheSelectedTroopsAndShowsInTheQueue()
	{
		using (var s = Arthur())
		{
			// The food point at 98:102 is not held by anyone, so the march is a gather.
			Target(s, "98:102");
			Troops(150, 0, 20);
			Assert.Equal(ScriptLocalization.StartMarchGather, GameSession.Text(Selector + "/startMarchButton/Label"));
			// 150 + 20 typed troops against the default march size of 5,000.
			Assert.Equal("170 / 5,000", GameSession.Text(Selector + "/marchSizeLabel"));
			Assert.Equal("1,740", GameSession.Text(Selector + "/marchLoadLabel"));
			Assert.Equal("00:02:49", GameSession.Text(Selector + "/marchTimer"));
			Start(s);
			// The lord stays home: the warning's "Continue".
			Assert.Equal(ScriptLocalization.Warning, GameSession.Text("uiModals/generalModalWithConfirmation/headerLabel"));
			// The cancel button is the warning's "Continue"; the march is sent without the lord.
			UnityPlayer.Tap("uiModals/generalModalWithConfirmation/cancelButton");
			s.RunUntil(() => Game.Instance.MarchTimers.Count == 1);

			JsonObject march = Marches(s).Single();
			// Type 2 is the gather march; the troops are keyed by "1" and then by unit type, and
			// the zero typed for type 2 does not appear.
			Assert.Equal(2, (int)march["type"]);
			Assert.Equal("{\"1\":{\"1\":150,\"3\":20}}", march["troops"].ToJsonString());
			Assert.False((bool)march["useHero"]);
			Assert.Equal("98,102", march["x"] + "," + march["y"]);
			Assert.False(s.Manager.uiWindows.marchTroopSelector.gameObject.activeSelf);
			Assert.Contains(s.Manager.uiComponents.queueDisplay.GetComponentsInChildren<UILabel>(), l => l.text == ScriptLocalization.Marching);
		}
	}

	// (An unheld gather point's march is a gather: GatherMarchGoesWithTheSelectedTroopsAndShowsInTheQueue.)
	[Theory]
	[InlineData("98:98", "StartMarchAttack")]
	[InlineData("102:98", "StartMarchAttack")]
	[InlineData("99:98", "StartMarchAttack")]
	[InlineData("102:101", "StartAttackMonster")]
	[InlineData("101:102", "Send Reinforcements")]
	public void TheMarchTypeFollowsTheTile(string tile, string button)
	{
		using (var s = Arthur())
		{
			Target(s, tile);
			// A label containing a space is compared as literal text; the others are localization
			// keys looked up through ScriptLocalization.
			Assert.Equal(button.Contains(" ") ? button : ScriptLocalization.Get(button), GameSession.Text(Selector + "/startMarchButton/Label"));
			// The stamina holder shows only for the monster attack, not for the attack or
			// reinforcement tiles.
			Assert.Equal(button == "StartAttackMonster", SceneBuilder.Find(Selector + "/staminaHolder").activeSelf);
		}
	}

	// Opened on the ally's castle with neither type nor target: the reinforcement goes to that castle.
	[Fact]
	public void AReinforcementOpenedWithoutATargetGoesToTheTile()
	{
		using (var s = Arthur())
		{
			OpenMap(s, "101:102");
			UnityPlayer.Tap("uiComponents/kingdomView/grid/101:102");
			// Called with no type and no position, so the selector falls back to the tile just
			// tapped.
			s.Manager.uiScripts.uiSelectMarchTroops.ShowSelectMarchTroops();
			s.Run(0.2f);
			Troops(100);
			Start(s);
			// Expects exactly one march, a Reinforce at the ally's castle.
			Assert.Equal((int)March.Type.Reinforce + ":101,102", string.Join(" ", Marches(s).Select(m => m["type"] + ":" + m["x"] + "," + m["y"])));
		}
	}

	// The amount typed last stays; the excess leaves the other sliders evenly, an emptied one passing its part on.
	[Theory]
	[InlineData(new[] { 200, 150 }, "150,150,0,0")]
	[InlineData(new[] { 100, 100, 100, 80 }, "74,73,73,80")]
	[InlineData(new[] { 2, 150, 100, 60 }, "0,145,95,60")]
	public void OverflowPastTheMarchSizeIsSpreadOverTheOtherSliders(int[] typed, string expected)
	{
		// The march size is lowered to 300 so a few typed amounts overflow it.
		using (var s = Arthur(w => w["catalogue"]["marchSize"] = 300))
		{
			Target(s, "102:101");
			// Worked example for 100,100,100,80: the total is 380, so the last-typed 80 stays and
			// 80 is taken from the other three, 27, 27 and 26, giving 74,73,73. For 2,150,100,60:
			// 12 must go, 4 from each other slider; the first holds only 2, so the other two lose
			// 5 each.
			Troops(typed);
			Assert.Equal(expected, Selected());
			// The sliders always settle at exactly the march size.
			Assert.Equal("300 / 300", GameSession.Text(Selector + "/marchSizeLabel"));
		}
	}

	// Highest tiers first up to the march size; on a gather point only what carries its resources, the lord added.
	[Theory]
	[InlineData("98:102", 5000, "200,126,0,0")]
	[InlineData("102:101", 5000, "200,150,100,80")]
	[InlineData("102:101", 300, "200,100,0,0")]
	public void QueueMaxFillsTheMarch(string tile, int marchSize, string expected)
	{
		using (var s = Arthur(w => w["catalogue"]["marchSize"] = marchSize))
		{
			Target(s, tile);
			// With a 300 march size on the monster, QueueMax gives 200 + 100. On the food point at
			// 5,000 it stops at 326 in all, since only troops that carry resources are taken.
			UnityPlayer.Tap(Selector + "/queueMaxButton");
			Assert.Equal(expected, Selected());
			// QueueMax also ticks the lord's box, outside the rally-join case.
			Assert.True(SceneBuilder.Find(Selector + "/lordSelectorHolder/checkSprite").activeSelf);
		}
	}

	// Joining a rally, where the lord cannot go: QueueMax fills without his march size bonus (10 %).
	[Fact]
	public void QueueMaxLeavesOutTheLordWhereHeCannotGo()
	{
		using (var s = Arthur(w =>
		{
			w["catalogue"]["marchSize"] = 300;
			// Gives the first equipment item a bonus of id 7 worth 10 and equips it on Arthur, so
			// his lord would raise the march size.
			w["catalogue"]["equipmentItems"][0]["levels"]["1"]["bonuses"] = JsonNode.Parse("{\"7\":10}");
			w["players"][0]["equipment"][0]["equipped"] = true;
		}))
		{
			JoinLancelotsRally(s, 1);
			UnityPlayer.Tap(Selector + "/queueMaxButton");
			// The same 200,100 as without the bonus: the lord's 10 % is not added when he cannot
			// join.
			Assert.Equal("200,100,0,0", Selected());
			Assert.Equal("300 / 300", GameSession.Text(Selector + "/marchSizeLabel"));
		}
	}

	/// <summary>
	/// First case: no march slot at the castle level; second case: a slot but zero troops.
	/// </summary>
	[Theory]
	[InlineData(0, 100)]
	[InlineData(2, 0)]
	public void WithoutAMarchSlotOrTroopsNothingIsSent(int activeMarches, int troops)
	{
		using (var s = Arthur(w => w["catalogue"]["requirements"]["construction"]["1"]["3"]["activeMarches"] = activeMarches))
		{
			UISelectMarchTroops selector = Target(s, "102:101");
			Troops(troops);
			// BeginMarch is called directly, skipping the start button, to check the selector's
			// own guards.
			selector.BeginMarch();
			s.Run(1);
			Assert.Empty(Marches(s));
			// A refused start leaves the selector open and shows no modal.
			Assert.True(selector.gameObject.activeSelf);
			Assert.False(SceneBuilder.Find("uiModals/generalModal").activeSelf);
		}
	}

	[Fact]
	public void AMonsterAttackWithoutStaminaShowsAModal()
	{
		// With the catalogue's stamina amount at 1000, the monster attack is refused on the client
		// with NotEnoughStamina.
		using (var s = Arthur(w => w["catalogue"]["stamina"]["amount"] = 1000))
		{
			Target(s, "102:101");
			Troops(100);
			UnityPlayer.Tap(Selector + "/startMarchButton");
			s.RunUntil(() => SceneBuilder.Find("uiModals/generalModal").activeSelf);
			Assert.Equal(ScriptLocalization.NotEnoughStamina, GameSession.Text("uiModals/generalModal/messageLabel"));
			Assert.Empty(Marches(s));
		}
	}

	/// <summary>
	/// One active peace shield with an hour left, for Arthur's boosts.
	/// </summary>
	const string Shield = "[{\"name\":\"peaceShield\",\"value\":0,\"timeLeft\":3600}]";

	// Without the lord the shield's OK leads to the lord warning, whose "Continue" sends the march.
	[Fact]
	public void AnAttackUnderAPeaceShieldIsConfirmedAndEndsTheShield()
	{
		using (var s = Arthur(w => w["players"][0]["boosts"] = JsonNode.Parse(Shield)))
		{
			Target(s, "99:98");
			Troops(100);
			Start(s);
			// Nothing is sent until the shield warning is confirmed.
			Assert.Empty(Marches(s));
			Assert.Equal(ScriptLocalization.ActiveShieldPopUp, GameSession.Text("uiModals/generalModalWithConfirmation/headerLabel"));
			UnityPlayer.Tap("uiModals/generalModalWithConfirmation/okButton");
			s.Run(0.2f);
			Assert.Equal(ScriptLocalization.Warning, GameSession.Text("uiModals/generalModalWithConfirmation/headerLabel"));
			Assert.True(SceneBuilder.Find("uiModals/generalModalWithConfirmation").activeSelf);
			UnityPlayer.Tap("uiModals/generalModalWithConfirmation/cancelButton");
			// Waits both for the march on the server and for the shield to leave the client's
			// active boosts.
			s.RunUntil(() => Marches(s).Length == 1 && !Game.Instance.ActiveBoosts.Exists(b => b.IsPeaceShield()));
			// Type 1 is the attack march, sent without the lord after the warning's "Continue".
			Assert.Equal(1, (int)Marches(s)[0]["type"]);
			Assert.False((bool)Marches(s)[0]["useHero"]);
			Assert.Empty(s.Server.List(s.Server.Player(1), "boosts"));
		}
	}

	[Fact]
	public void ARefusedMarchKeepsTheShield()
	{
		// The shield plus an embassy reinforce capacity of 50, below the 100 troops sent.
		using (var s = Arthur(w => { w["players"][0]["boosts"] = JsonNode.Parse(Shield); w["catalogue"]["requirements"]["construction"]["16"]["1"]["reinforceCapacity"] = 50; }))
		{
			// StartMarch is called directly with 100 troops of type 1, so the server refuses on
			// capacity.
			s.Manager.StartMarch(new Vector2(101, 102), March.Type.Reinforce, 60, (JSONClass)JSON.Parse("{\"1\":{\"1\":100}}"));
			s.RunUntil(() => UINotification.Instance.titleLabel.text == ScriptLocalization.MarchSizeBiggerThanCapacityTitle);
			// A refused march leaves the peace shield in place.
			Assert.Contains(Game.Instance.ActiveBoosts, b => b.IsPeaceShield());
		}
	}

	// Reinforce (the ally's castle) and rally join (the ally's rally): the server's refusals as notifications.
	[Theory]
	[InlineData(March.Type.Reinforce, 1, 50, 1, "MarchSizeBiggerThanCapacityTitle", "MarchSizeBiggerThanCapacityMessage")]
	[InlineData(March.Type.Reinforce, 2, 500, 1, "MarchTargetNotSameKingdomTitle", "MarchTargetNotSameKingdomTMessage")]
	[InlineData(March.Type.Reinforce, 1, 500, 2, "ActionNotCompleted", "OneReinforceMarchMessage")]
	[InlineData(March.Type.RallyJoin, 1, 50, 1, "MarchSizeBiggerThanCapacityTitle", "MarchSizeBiggerThanCapacityMessage")]
	[InlineData(March.Type.RallyJoin, 2, 500, 1, "MarchTargetNotSameKingdomTitle", "MarchTargetNotSameKingdomTMessage")]
	[InlineData(March.Type.RallyJoin, 1, 500, 2, "OneRallyMarchTitle", "OneRallyMarchMessage")]
	public void RefusedReinforcementsShowTheServersReason(March.Type type, int allyKingdom, int capacity, int marches, string title, string text)
	{
		using (var s = Arthur(w =>
		{
			// allyKingdom 2 moves Lancelot out of Arthur's kingdom; capacity sets the embassy and
			// hall of war limits.
			w["players"][2]["kingdomId"] = allyKingdom;
			w["catalogue"]["requirements"]["construction"]["16"]["1"]["reinforceCapacity"] = capacity;
			w["catalogue"]["requirements"]["construction"]["17"]["1"]["rallyCapacity"] = capacity;
		}))
		{
			// With marches = 2 the same march is sent twice, so the first is accepted and the
			// second is refused.
			for (int i = 1; i <= marches; i++)
			{
				if (type == March.Type.Reinforce)
				{
					s.Manager.GoToMapCoordinates(101, 102, allyKingdom);
					s.Run(0.2f);
					// Lancelot's castle shows under another tile name once he is in kingdom 2.
					Target(s, (allyKingdom == 1 ? 101 : 301) + ":102");
				}
				else
				{
					JoinLancelotsRally(s, allyKingdom);
				}
				Troops(100);
				// Waits for i marches, or for the refusal's notification.
				Start(s, i);
			}
			// Every attempt before the refused one stays on the server: marches - 1 of this type.
			Assert.Equal(marches - 1, Marches(s).Count(m => (int)m["type"] == (int)type));
			Assert.Equal(ScriptLocalization.Get(title), UINotification.Instance.titleLabel.text);
			Assert.Equal(ScriptLocalization.Get(text), UINotification.Instance.textLabel.text);
		}
	}

	[Fact]
	public void ARallyWaitsTheChosenTimeInTheQueueAndOnlyOneAtATime()
	{
		using (var s = Arthur())
		{
			Target(s, "99:98", March.Type.RallyStart);
			UnityPlayer.Tap(Selector + "/rallyTimeSelector");
			// Tapping the time selector once shows ten minutes.
			Assert.Equal("00:10:00", GameSession.Text(Selector + "/rallyTimeSelector/timeLabel"));
			Troops(100);
			UnityPlayer.Tap(Selector + "/lordSelectorHolder");
			Start(s);
			JsonObject rally = Marches(s).Single();
			// Type 10 is the rally start; real_time 600 is the ten minutes in seconds, and useHero
			// is true from the lord tap.
			Assert.Equal("10 600 true", rally["type"] + " " + rally["real_time"] + " " + rally["useHero"]);
			s.RunUntil(() => Game.Instance.StartRallyTimers.Count == 1);
			Assert.Equal("Arthur", Game.Instance.StartRallyTimers[0].ActiveRally.Owner.Name);
			Assert.Contains(s.Manager.uiComponents.queueDisplay.GetComponentsInChildren<UILabel>(), l => l.text == ScriptLocalization.Get("Rally"));

			// A second rally while the first waits is refused with OneRallyPerPlayerTitle;
			// Start(s, 2) returns on that notification.
			Target(s, "99:98", March.Type.RallyStart);
			Troops(100);
			Start(s, 2);
			Assert.Equal(ScriptLocalization.OneRallyPerPlayerTitle, UINotification.Instance.titleLabel.text);
		}
	}

	[Fact]
	public void JoiningARallyAndTradingGoToTheAllysCastle()
	{
		using (var s = Arthur())
		{
			JoinLancelotsRally(s, 1);
			Troops(100);
			Start(s);
			// Trade of 1000 food to player 3, after the rally join.
			s.Manager.StartTradeMarch(new Vector2(101, 102), 3, (JSONClass)JSON.Parse("{\"food\":1000}"));
			// Arthur's food drops by the 1000 traded, to 19000.
			s.RunUntil(() => Marches(s).Length == 2 && Game.Instance.getResource(ResourceType.Food).Amount == 19000);
			// Type 11 is the rally join and type 5 the trade, both to the ally's castle.
			Assert.Equal("11:101,102 5:101,102", string.Join(" ", Marches(s).Select(m => m["type"] + ":" + m["x"] + "," + m["y"])));
			// The goods are the ally's once the trade march is over.
			s.RunUntil(() => { lock (s.Server.World) return (long)s.Server.Player(3)["resources"]["food"] == 21000; }, 300);
		}
	}

	[Theory]
	[InlineData(false)]
	[InlineData(true)]
	public void ASavedPresetPrefillsTheSelectorUntilResetWithTheItem(bool resetItem)
	{
		// With resetItem the player owns one of item 3, which the reset needs.
		using (var s = Arthur(w => w["players"][0]["items"] = JsonNode.Parse(resetItem ? "{\"3\":1}" : "{}")))
		{
			UISelectMarchTroops selector = s.Manager.uiScripts.uiSelectMarchTroops;
			// OnEnablePresets(1) opens the selector on preset slot 1.
			selector.OnEnablePresets(1);
			s.Run(0.2f);
			Troops(100, 0, 50);
			UnityPlayer.Type(Selector + "/presetName Raid");
			UnityPlayer.Tap(Selector + "/savePresetButton");
			// Saving closes the selector; the wait ends when slot "1" appears in the server's
			// march presets.
			s.RunUntil(() => { lock (s.Server.World) return s.Server.Player(1)["marchPresets"]?["1"] != null; });
			Assert.False(selector.gameObject.activeSelf);
			lock (s.Server.World)
			{
				Assert.Equal("Raid {\"1\":{\"1\":100,\"3\":50}}", s.Server.Player(1)["marchPresets"]["1"]["name"] + " " + s.Server.Player(1)["marchPresets"]["1"]["troops"].ToJsonString());
			}

			selector.OnEnablePresets(1);
			s.Run(0.2f);
			// Reopening the saved slot prefills its troops and locks the sliders.
			Assert.Equal("100,0,50,0", Selected());
			Assert.Equal("150 / 5,000", GameSession.Text(Selector + "/marchSizeLabel"));
			Assert.False(SceneBuilder.Find(Selector + "/grid/8_1/slider").GetComponent<UISlider>().enabled);
			Assert.Equal("Raid", selector.presetName.value);
			// A filled slot cannot be saved over until it is reset.
			Assert.False(selector.savePresetButton.isEnabled);
			UnityPlayer.Tap(Selector + "/resetPresetButton");
			// Confirms the reset in the confirmation modal.
			UnityPlayer.Tap("uiModals/generalModalWithConfirmation/okButton");
			// Waits until the client's slot 1 reflects the outcome: removed with the item, kept
			// without it.
			s.RunUntil(() => Game.Instance.MarchPresets.ContainsKey(1) != resetItem);
			s.Run(0.5f);
			Assert.Equal(!resetItem, Game.Instance.MarchPresets.ContainsKey(1));
			// Without the item, a modal tells the player no reset item is owned; with it, that
			// message stays empty.
			Assert.Equal(resetItem ? "" : ScriptLocalization.NoResetMarchPresetItem, GameSession.Text("uiModals/generalModal/messageLabel"));
			lock (s.Server.World)
			{
				Assert.Equal(!resetItem, s.Server.Player(1)["marchPresets"].AsObject().ContainsKey("1"));
			}
			// The lord toggle is locked while the slot holds a preset, and free again once it was reset.
			selector.OnEnablePresets(1);
			s.Run(0.2f);
			// The lord toggle's collider is enabled only after a successful reset.
			Assert.Equal(resetItem, selector.lordSelectorHolder.GetComponent<BoxCollider>().enabled);
		}
	}

	// A preset is not held to the room of the rally joined before.
	[Fact]
	public void APresetTakesTheFullMarchSizeAfterACappedMarch()
	{
		using (var s = Arthur())
		{
			// Joining with a room of 300 caps this march at 300.
			JoinLancelotsRally(s, 1, 300);
			Assert.Equal("0 / 300", GameSession.Text(Selector + "/marchSizeLabel"));
			UIWindow.GoBack();
			// The preset slot opens at the full 5,000 march size again.
			s.Manager.uiScripts.uiSelectMarchTroops.OnEnablePresets(1);
			s.Run(0.2f);
			Assert.Equal("0 / 5,000", GameSession.Text(Selector + "/marchSizeLabel"));
		}
	}
}
