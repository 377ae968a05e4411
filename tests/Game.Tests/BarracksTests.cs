/*
 * Exercises the barracks window, the train troops menu, healing and the queue's timer rows as
 * Arthur. Tests open the barracks through its city tile and drive the menu by taps, slider values
 * and typed counts. They compare labels with the server's timers, which ServerTimer reads under
 * the world lock. Row finds the queue row bound to a given timer. Unity compares destroyed objects
 * equal to null, so polling a held row for null is how tests wait for a finished timer to leave
 * the queue.
 */
using System;
using System.Linq;
using System.Text.Json.Nodes;
using I2.Loc;
using SimpleJson;
using UnityEngine;
using Xunit;

// The barracks (troop list, train menu), healing and the queue's timer rows, as Arthur (world.json: alliance 1, barracks
// level 2 on tile 5, troops 200/150/100/80 of tier 1).
public class BarracksTests
{
	/// <summary>
	/// Scene path of the barracks panel; it is internal so other test classes can build paths on
	/// it.
	/// </summary>
	internal const string Barracks = "uiWindows/buildingDetails/uiBarracks";
	const string Menu = Barracks + "/uiTrainTroopsMenu";

	/// <summary>
	/// Returns a copy of one of player 1's server timers by kind, or null when that kind is absent.
	/// The read holds the world's lock, and DeepClone gives a detached node that stays valid after
	/// the lock is released.
	/// </summary>
	internal static JsonNode ServerTimer(GameSession s, string kind)
	{
		lock (s.Server.World)
		{
			return s.Server.Obj(s.Server.Player(1), "timers")[kind]?.DeepClone();
		}
	}

	// The barracks tile's tap opens the building details window; the barracks lists its troops.
	internal static void OpenBarracks(GameSession s)
	{
		UnityPlayer.Tap("City View - Scroll View/Tile 5");
	}

	/// <summary>
	/// Gives the first queue row whose QueueTimer is the given timer, or null when no row shows it.
	/// </summary>
	static UIQueueTimer Row(GameSession s, QueueTimer timer)
	{
		return s.Manager.uiComponents.queueDisplay.GetComponentsInChildren<UIQueueTimer>().FirstOrDefault(r => r.QueueTimer == timer);
	}

	[Fact]
	public void BarracksListsTheTroopsTheirLocksAndTheTotal()
	{
		using (var s = GameSession.As("device-arthur"))
		{
			OpenBarracks(s);
			// Six troop buttons in grid order, the last two with no troops; the total 530 is 200 +
			// 150 + 100 + 80.
			Assert.Equal(new[] { "200", "150", "100", "80", "0", "0" },
				SceneBuilder.Find(Barracks + "/grid").GetComponentsInChildren<UITroopButton>().Select(b => b.troopAmount.text));
			Assert.Equal(ScriptLocalization.BarracksTotalTroops + ": 530", GameSession.Text(Barracks + "/totalTroopsLabel"));
			UITroopButton pikemen = SceneBuilder.Find(Barracks + "/grid/Troop Tier: 2 Type: 1").GetComponent<UITroopButton>();
			// Tier 2 pikemen are locked, so the button shows its lock sprite; with no training
			// running, the timer holder is hidden.
			Assert.True(pikemen.isLocked && pikemen.lockedSprite.gameObject.activeSelf);
			Assert.False(SceneBuilder.Find(Barracks + "/timeDisplayHolder").activeSelf);

			// A locked troop offers its research.
			UnityPlayer.Tap(Barracks + "/grid/Troop Tier: 2 Type: 1");
			Assert.Equal(ScriptLocalization.TroopsNeedResearch, GameSession.Text("uiModals/generalModalWithConfirmation/statementLabel"));
			UnityPlayer.Tap("uiModals/generalModalWithConfirmation/okButton");
			Assert.True(s.Manager.uiWindows.researchTrees.gameObject.activeSelf);
			// OK opens the research trees, where row 17 holds the pikemen research.
			Assert.Equal(ScriptLocalization.Get("ResearchPikemen"), GameSession.Text("uiWindows/researchTrees/grid/17/leftValue"));
		}
	}

	[Fact]
	public void TrainingFollowsTheSliderStartsAndShowsItsTimer()
	{
		using (var s = GameSession.As("device-arthur"))
		{
			OpenBarracks(s);
			UnityPlayer.Tap(Barracks + "/grid/Troop Tier: 1 Type: 2");
			// The label ends with what the troop is strong against: infantry and siege.
			Assert.EndsWith(ScriptLocalization.InfantryTroops + ", " + ScriptLocalization.SiegeTroops, GameSession.Text(Menu + "/troopStrong"));
			s.Run(0.2f);
			s.Manager.uiScripts.uiTrainTroopsMenu.troops.amountSlider.value = 0.25f;
			// A quarter of 1 to 250 (wood 20,000 / 80): 63 troops of 2 s.
			Assert.Equal("63", s.Manager.uiScripts.uiTrainTroopsMenu.troops.amount.value);
			// 63 troops at 2 s each is 126 s, shown as 00:02:06; 63 × 80 = 5,040 wood, shown as 5K
			// of 20K.
			Assert.Equal("00:02:06", GameSession.Text(Menu + "/trainDuration"));
			Assert.Equal("5K/20K", GameSession.Text(Menu + "/resourceGrid/wood/woodResourceAmount"));
			s.Manager.uiScripts.uiTrainTroopsMenu.MoreTroops();
			Assert.Equal("64", s.Manager.uiScripts.uiTrainTroopsMenu.troops.amount.value);
			// MoreTroops adds one troop, and the slider moves one step of the 249 that span the
			// range 1 to 250.
			Assert.Equal(0.25f + 1f / 249, s.Manager.uiScripts.uiTrainTroopsMenu.troops.amountSlider.value, 6);

			UnityPlayer.Tap(Menu + "/trainButton");
			s.RunUntil(() => GameManager.isTrainingTroopsInProgress);
			Assert.Equal(64, GameServer.Int(ServerTimer(s, "train")["amount"]));
			// The client deducts the wood at once: 20,000 − 64 × 80 = 14,880.
			Assert.Equal(20000 - 64 * 80, (int)Game.Instance.getResource(ResourceType.Wood).Amount);
			Assert.Equal("train_icon", Row(s, Game.Instance.TrainTimer).iconSprite.spriteName);

			// The open barracks shows the training; a second training from its menu offers the speed-up.
			s.Run(0.2f);
			Assert.Equal(ScriptLocalization.TrainingInProgress, GameSession.Text(Barracks + "/timeDisplayHolder/timerDisplay/timerNameLabel"));
			UnityPlayer.Tap(Menu + "/trainButton");
			// A second start while training runs asks to speed up the current training; confirming
			// hands that same timer to the speed-up items.
			Assert.Equal(ScriptLocalization.TrainInProgressSpeedUpCurrentTrain, GameSession.Text("uiModals/generalModalWithConfirmation/statementLabel"));
			UnityPlayer.Tap("uiModals/generalModalWithConfirmation/okButton");
			Assert.Same(Game.Instance.TrainTimer, UISpeedUpItems.timerPressed);
		}
	}

	// A click on another troop toggles the open menu shut; the next opens it with that troop and only its costs.
	[Fact]
	public void AnotherTroopsClickClosesTheMenuAndTheNextShowsOnlyItsCosts()
	{
		using (var s = GameSession.As("device-arthur"))
		{
			OpenBarracks(s);
			UITrainTroopsMenu menu = s.Manager.uiScripts.uiTrainTroopsMenu;
			// The cost grid is held across both troops to show that its rows are rebuilt for the
			// new troop, not added to.
			UIGrid costs = menu.troops.resourceGrid.GetComponent<UIGrid>();
			UnityPlayer.Tap(Barracks + "/grid/Troop Tier: 1 Type: 1");
			Assert.True(menu.gameObject.activeSelf);
			Assert.Equal(s.Manager.troops[0].Name, menu.troops.name.text);
			Assert.Equal(new[] { "food", "wood" }, costs.GetChildList().Select(r => r.name));

			UnityPlayer.Tap(Barracks + "/grid/Troop Tier: 1 Type: 3");
			Assert.False(menu.gameObject.activeSelf);
			UnityPlayer.Tap(Barracks + "/grid/Troop Tier: 1 Type: 3");
			Assert.True(menu.gameObject.activeSelf);
			Assert.Equal(s.Manager.troops[2].Name, menu.troops.name.text);
			Assert.Equal(new[] { "food", "iron" }, costs.GetChildList().Select(r => r.name));
		}
	}

	// The most troops: resources (at least 1) and the training capacity; the button needs every resource.
	[Theory]
	[InlineData(20000, 20000, 1000, "400", true)]
	[InlineData(20000, 20000, 150, "150", true)]
	[InlineData(20000, 4000, 1000, "80", true)]
	[InlineData(30, 20000, 1000, "1", false)]
	public void MaximumTrainableCountComesFromResourcesAndCapacity(int food, int wood, int capacity, string amount, bool enabled)
	{
		using (var s = GameSession.As("device-arthur", world =>
		{
			// Rows: plenty of both resources gives 400; capacity 150 caps the count at 150; 4,000
			// wood gives 80, so 50 wood a troop; 30 food affords none, yet the count stays 1 and
			// the train button is disabled.
			GameSession.Arthur(world)["resources"]["food"] = food;
			GameSession.Arthur(world)["resources"]["wood"] = wood;
			world["catalogue"]["trainCapacity"] = capacity;
		}))
		{
			OpenBarracks(s);
			UnityPlayer.Tap(Barracks + "/grid/Troop Tier: 1 Type: 1");
			Assert.Equal(amount, s.Manager.uiScripts.uiTrainTroopsMenu.troops.amount.value);
			Assert.Equal(enabled, s.Manager.uiScripts.uiTrainTroopsMenu.troops.trainButton.isEnabled);
		}
	}

	// A typed count stays between 1 and the maximum (400); submitted, it sets the slider to the count's own place, so
	// the count stays as typed.
	[Theory]
	[InlineData("0", 1)]
	[InlineData("many", 1)]
	[InlineData("100000", 400)]
	[InlineData("37", 37)]
	public void TheAmountInputStaysBetweenOneAndTheMaximum(string typed, int shown)
	{
		using (var s = GameSession.As("device-arthur"))
		{
			OpenBarracks(s);
			UnityPlayer.Tap(Barracks + "/grid/Troop Tier: 1 Type: 1");
			s.Run(0.2f);
			// Non-numeric "many" and 0 both become 1, and 100000 is cut to the maximum 400.
			UnityPlayer.Type(Menu + "/amount " + typed);
			Assert.Equal(shown.ToString(), s.Manager.uiScripts.uiTrainTroopsMenu.troops.amount.value);
			// The slider place is (count − 1) / 399: 37 gives 36 / 399, about 0.0902, and 1 gives
			// 0.
			Assert.Equal((shown - 1) / 399f, s.Manager.uiScripts.uiTrainTroopsMenu.troops.amountSlider.value, 6);
		}
	}

	[Theory]
	[InlineData(true)]
	[InlineData(false)]
	public void HealingBringsTheWoundedBack(bool instant)
	{
		using (var s = GameSession.As("device-arthur"))
		{
			// Heals 5 wounded troops under the keys "1" then "1"; the flag picks an instant heal
			// or a timed one.
			s.Manager.StartHeal((JSONClass)JSON.Parse("{\"1\":{\"1\":5}}"), instant);
			if (!instant)
			{
				s.RunUntil(() => Game.Instance.HealTimer != null);
				Assert.True(GameManager.isHealingTroopsInProgress);
				// The heal takes its troops from the wounded when it starts (Arthur has 20).
				lock (s.Server.World) Assert.Equal(15, GameServer.Int(s.Server.Player(1)["injuredTroops"]["1"]["1"]));
				UIQueueTimer row = Row(s, Game.Instance.HealTimer);
				Assert.Equal("heal_icon", row.iconSprite.spriteName);
				// A finished timer leaves the queue.
				s.RunUntil(() => row == null, 120);
			}
			// Either way the troops reach 200 + 5 = 205 and no heal timer remains; the 120 limit
			// gives the timed heal time to finish.
			s.RunUntil(() => Game.Instance.UserTroops["1"]["1"].AsInt == 205, 120);
			s.RunUntil(() => Game.Instance.HealTimer == null);
		}
	}

	[Fact]
	public void QueueRowAsksForHelpAndEndsUnderTheFreeMinutes()
	{
		// The upgrade timer ends in 200 s, within the free speed-up; research ends in 3,000 s, so
		// it offers help instead.
		using (var s = GameSession.As("device-arthur", world => GameSession.Arthur(world)["timers"] = new JsonObject
		{
			["upgradeBuilding"] = new JsonObject { ["ends"] = GameServer.Now + 200, ["real_time"] = 600, ["tile"] = 4, ["type"] = 10, ["level"] = 3 },
			["research"] = new JsonObject { ["ends"] = GameServer.Now + 3000, ["real_time"] = 6000, ["researchType"] = 16, ["level"] = 1 }
		}))
		{
			UIQueueTimer research = Row(s, Game.Instance.ResearchTimer);
			s.Run(0.2f);
			Assert.Equal("progress_bar_orange", research.foregroundBar.spriteName);
			UnityPlayer.Tap("uiComponents/queueDisplay/" + research.name + "/requestHelpButton");
			s.RunUntil(() => !research.requestHelpButton.gameObject.activeSelf, 3);
			// The help request is stored as a count on the server's research timer.
			Assert.Equal(1, GameServer.Int(ServerTimer(s, "research")["helps_requested"]));

			UIQueueTimer building = Row(s, Game.Instance.UpgradeTimer);
			Assert.True(building.freeSpeedUpButton.gameObject.activeSelf);
			UnityPlayer.Tap("uiComponents/queueDisplay/" + building.name + "/freeSpeedUpButton");
			// The free speed-up finishes the upgrade: its row goes, the server timer is gone and
			// tile 4 reaches level 3.
			s.RunUntil(() => building == null);
			Assert.Null(ServerTimer(s, "upgradeBuilding"));
			Assert.Equal(3, GameManager.buildingTiles[4].Level);
		}
	}

	// Free speed-up before help, help before the video ad, the video ad before the plain speed-up.
	[Theory]
	[InlineData(200, 1, false, "progress_bar_purple")]
	[InlineData(400, 1, false, "progress_bar_orange")]
	[InlineData(400, 1, true, "progress_bar_cool_blue")]
	[InlineData(700, 0, false, "progress_bar_blue")]
	public void TimerRowStateFollowsItsPriority(int timeLeft, int allianceId, bool helpRequested, string bar)
	{
		// The timer is built straight from JSON and displayed without the server, and
		// LastViewedVideoAd at default(DateTime) lies far in the past. Rows: 200 s left shows the
		// free speed-up bar; 400 s in an alliance without help shows the help bar; with help
		// already asked it shows the video-ad bar; 700 s with no alliance shows the plain bar.
		using (var s = GameSession.As("device-arthur"))
		{
			Game.Instance.User.AllianceId = allianceId;
			Game.Instance.VideoAdsMinTimer = 600;
			Game.Instance.LastViewedVideoAd = default(DateTime);
			Game.Instance.UpgradeTimer = new UpgradeBuildingTimer(JSON.Parse("{\"time_left\":" + timeLeft + ",\"real_time\":1000,\"helps_requested\":" + (helpRequested ? 1 : 0) + "}"));
			s.Manager.uiScripts.uiQueue.DisplayTimer(Game.Instance.UpgradeTimer);
			s.Run(0.2f);
			Assert.Equal(bar, Row(s, Game.Instance.UpgradeTimer).foregroundBar.spriteName);
		}
	}
}
