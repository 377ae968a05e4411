/*
 * Drives a game session, logged in by device and with the world's catalogue or player record
 * edited before it starts, through the research queue, instant research, knight hiring, the march
 * screen's knight panel and the building information overlay. Each test taps scene paths or calls
 * the manager directly, then steps the session's frames with Run or RunUntil before reading
 * widgets, game state or the server's copy. The instant-research cases assert the gold left as 500
 * minus the price, so the player starts them with 500 gold.
 */
using System.Linq;
using System.Text.Json.Nodes;
using I2.Loc;
using UnityEngine;
using Xunit;

// Research, knights, the building information tables and the lord's boosts.
public class ResearchTests
{
	/// <summary>
	/// Scene path prefix of the knight hiring overlay; its slots sit under it as knight1 to
	/// knight3.
	/// </summary>
	const string Knights = "uiWindows/knightsSelectionOverlay";
	/// <summary>
	/// Scene path prefix of the overlay holding both the detailsView and bonusesView tables read
	/// below.
	/// </summary>
	const string Information = "uiScripts/buildingInformationOverlay";

	/// <summary>
	/// Returns the world's catalogue object so a setup lambda can rewrite requirements, bonuses,
	/// skills or items in place before the session starts.
	/// </summary>
	static JsonObject Catalogue(JsonObject world) { return world["catalogue"].AsObject(); }

	[Fact]
	public void ResearchRunsInTheQueueAndItsEndUnlocksTheTroop()
	{
		// Research 17's first level is cut to a time of 2 so its timer ends well inside the limit
		// of 120 given to RunUntil below.
		using (var s = GameSession.As("device-arthur", world => Catalogue(world)["requirements"]["research"]["17"]["1"]["time"] = 2))
		{
			BarracksTests.OpenBarracks(s);
			UnityPlayer.Tap(BarracksTests.Barracks + "/grid/Troop Tier: 2 Type: 1");
			// The locked troop's confirmation is accepted, then research 17 is picked in the
			// research trees grid.
			UnityPlayer.Tap("uiModals/generalModalWithConfirmation/okButton");
			UnityPlayer.Tap("uiWindows/researchTrees/grid/17");
			s.RunUntil(() => Game.Instance.ResearchTimer != null);
			// While a research runs, the queue's research-available marker is off and the queue
			// display carries a research icon.
			Assert.False(s.Manager.uiScripts.uiQueue.researchAvailable.activeSelf);
			Assert.Contains(s.Manager.uiComponents.queueDisplay.GetComponentsInChildren<UISprite>(), x => x.spriteName == "research_icon");

			s.RunUntil(() => Game.Instance.ResearchTimer == null, 120);
			Assert.Equal(1, Game.Instance.Researches[17].CurrentLevel);
			Assert.True(s.Manager.uiScripts.uiQueue.researchAvailable.activeSelf);
			// The barracks is reopened so the troop button's lock is read again after the research
			// ended.
			UnityPlayer.Tap("uiWindows/buildingDetails/Back Button");
			BarracksTests.OpenBarracks(s);
			Assert.False(SceneBuilder.Find(BarracksTests.Barracks + "/grid/Troop Tier: 2 Type: 1").GetComponent<UITroopButton>().isLocked);
		}
	}

	// The gold buys the level's time from the requirements, shortened by the research speed bonus (the server
	// takes it only as it reckons it).
	[Theory]
	[InlineData(0, 120, 100)]
	[InlineData(25, 100, 100)]
	[InlineData(50, 99, 300)]
	[InlineData(0, 120, 600)]
	public void InstantResearchPaysTheBonusedTimeAndCompletesAtOnce(int bonus, int time, int gold)
	{
		using (var s = GameSession.As("device-arthur", world =>
		{
			Catalogue(world)["bonuses"] = new JsonObject { ["28"] = bonus };
			Catalogue(world)["requirements"]["research"]["18"]["1"]["time"] = time;
		}))
		{
			// The first three cases pay 100 or 300 of the 500 gold and complete; the last asks
			// 600, more than is held, so after a second the level is still 0 and no notification
			// shows.
			s.Manager.StartInstantResearch(18, 1, gold);
			if (gold > 500)
			{
				s.Run(1);
				Assert.Equal(0, Game.Instance.Researches[18].CurrentLevel);
				Assert.False(UINotification.Instance.gameObject.activeSelf);
				return;
			}
			s.RunUntil(() => UINotification.Instance.gameObject.activeSelf);
			Assert.Equal(ScriptLocalization.ResearchCompleted, UINotification.Instance.titleLabel.text);
			Assert.Equal(ScriptLocalization.Get("ResearchLongbowmen") + " " + ScriptLocalization.Level + " 1", UINotification.Instance.textLabel.text);
			Assert.Equal(1, Game.Instance.Researches[18].CurrentLevel);
			// Gold left is 500 minus the price, e.g. 400 after paying 100; the cast matches
			// GoldAmount's unsigned type.
			Assert.Equal((uint)(500 - gold), Game.Instance.GoldAmount);
			Assert.True(s.Manager.uiScripts.uiQueue.researchAvailable.activeSelf);
		}
	}

	[Fact]
	public void HiringAKnightShowsItAndDimsTheOthers()
	{
		using (var s = GameSession.As("device-arthur"))
		{
			UnityPlayer.Tap("City View - Scroll View/Knight Building");
			Assert.Equal("+10% " + Bonuses.Names[1], GameSession.Text(Knights + "/knight2/bonus"));
			UnityPlayer.Tap(Knights + "/knight2/hireButton");
			// Half a second is given after the blocker appears before its label is read.
			s.RunUntil(() => SceneBuilder.Find(Knights + "/blocker").activeSelf);
			s.Run(0.5f);
			Assert.Contains("King Arthur", GameSession.Text(Knights + "/blocker/blockerLabel"));
			// The colour-tagged countdown reads 07:59 and some seconds once the hire has begun.
			Assert.Contains("[CDEB8B]07:59:", GameSession.Text(Knights + "/blocker/blockerLabel"));
			Assert.False(SceneBuilder.Find(Knights + "/knight1/hireButton").GetComponent<UIButton>().isEnabled);
			// The other slot's hire button is disabled and faded to alpha 0.4 while the hired slot
			// keeps full alpha; 400 gold is left.
			Assert.Equal(0.4f, SceneBuilder.Find(Knights + "/knight1/hireButton").GetComponent<TweenAlpha>().value, 3);
			Assert.Equal(1f, SceneBuilder.Find(Knights + "/knight2/hireButton").GetComponent<TweenAlpha>().value, 3);
			Assert.Equal(400u, Game.Instance.GoldAmount);
			// The city's knight building shows him within its second.
			s.RunUntil(() => SceneBuilder.Find("City View - Scroll View/Knight Building/knightAvatar").GetComponent<UISprite>().spriteName == "mercenary_king_arthur_avatar", 1.1f);
		}
	}

	// Without the gold the store is offered; a refused hire (the server counts less gold) gives the buttons back.
	[Theory]
	[InlineData(500u)]
	[InlineData(1000u)]
	public void AKnightBeyondTheGoldIsNotHired(uint clientGold)
	{
		using (var s = GameSession.As("device-arthur"))
		{
			UnityPlayer.Tap("City View - Scroll View/Knight Building");
			// Only the client's gold is overwritten. With 500, below the 800 the test checks
			// against, the confirmation modal is offered and the notification title stays empty.
			// With 1000 no modal shows and the title reads ActionNotCompleted. Either way the
			// button stays enabled and no knight is hired.
			Game.Instance.GoldAmount = clientGold;
			UnityPlayer.Tap(Knights + "/knight3/hireButton");
			s.Run(1);
			Assert.Equal(clientGold < 800, s.Manager.uiModals.generalModalWithConfirmation.gameObject.activeSelf);
			Assert.Equal(clientGold < 800 ? "" : ScriptLocalization.ActionNotCompleted, UINotification.Instance.titleLabel.text);
			Assert.True(SceneBuilder.Find(Knights + "/knight3/hireButton").GetComponent<UIButton>().isEnabled);
			Assert.DoesNotContain(Game.Instance.Knights.Values, k => k.IsHired);
		}
	}

	// A slot that had no knight to offer hires nobody (the button's own click, so that a throw is not only logged).
	[Fact]
	public void AnEmptyKnightSlotHiresNobody()
	{
		// Slot 3 is marked unavailable in the world before start, so its slot offers no knight.
		using (var s = GameSession.As("device-arthur", world => world["knights"]["3"]["available"] = false))
		{
			UnityPlayer.Tap("City View - Scroll View/Knight Building");
			SceneBuilder.Find(Knights + "/knight3/hireButton").GetComponent<UIButton>().OnClick();
			s.Run(1);
			Assert.DoesNotContain(Game.Instance.Knights.Values, k => k.IsHired);
		}
	}

	[Theory]
	[InlineData(true)]
	[InlineData(false)]
	public void TheMarchScreenShowsTheHiredKnight(bool hired)
	{
		using (var s = GameSession.As("device-arthur", world =>
		{
			if (hired)
				GameSession.Arthur(world)["timers"] = new JsonObject { ["knight"] = new JsonObject { ["knightId"] = 1, ["ends"] = GameServer.Now + 3600, ["real_time"] = 28800 } };
		}))
		{
			MarchTests.OpenMap(s, "100:100");
			UnityPlayer.Tap("uiComponents/kingdomView/grid/100:100");
			// The troop selector is opened directly as an attack after the tile is tapped; the
			// half second lets its knight panel fill.
			s.Manager.uiScripts.uiSelectMarchTroops.ShowSelectMarchTroops(March.Type.Attack);
			s.Run(0.5f);
			UIKnightSelectorTroopsMenu knight = s.Manager.uiScripts.uiSelectMarchTroops.knightSelectorHolder.GetComponent<UIKnightSelectorTroopsMenu>();
			// Exactly one of the hired and not-hired panels is active.
			Assert.Equal(hired, knight.hiredKnight.activeSelf);
			Assert.Equal(!hired, knight.noHiredKnight.activeSelf);
			if (hired)
			{
				Assert.Equal("Robin Hood", knight.knightName.text);
				Assert.Equal("+20% " + Bonuses.Names[9], knight.knightBonus.text);
				Assert.StartsWith("Duration: 00:59:", knight.knightTime.text);
				Assert.Equal("mercenary_robin_hood_avatar", knight.knightAvatar.spriteName);
			}
		}
	}

	// The tapped tile's building level is marked; walls list only levels 21 and up.
	[Theory]
	[InlineData("Tile 5", 10, 25, "2", "400")]
	[InlineData("Tile 4", 2, 5, "", "0 %")]
	public void BuildingInformationListsTheLevelsAndMarksTheCurrentOne(string tile, int type, int rows, string current, string second)
	{
		using (var s = GameSession.As("device-arthur"))
		{
			UnityPlayer.Tap("City View - Scroll View/" + tile);
			// ShowInformation gets the building type of the tapped tile: 10 for tile 5, 2 for the
			// walls on tile 4.
			s.Manager.uiScripts.buildingInformationOverlay.ShowInformation(type);
			UIDetailRow[] table = SceneBuilder.Find(Information + "/detailsView/table").GetComponentsInChildren<UIDetailRow>();
			Assert.Equal(rows, table.Length);
			// The second row's first right value is 400 for tile 5 and 0 % for the walls. The
			// green left label gives the current level, 2 on tile 5, and no walls row is green.
			Assert.Equal(second, table[1].rightValues[0].text);
			Assert.Equal(current, string.Join("", table.Where(r => r.leftValue.color == Color.green).Select(r => r.leftValue.text)));
		}
	}

	// A row sums its skill line's rewards at the skills' levels (or the preset's), plus the equipment's bonus of the
	// same kind; an equipment bonus no skill takes is its own army row.
	[Theory]
	[InlineData(false, "8%")]
	[InlineData(true, "6%")]
	public void LordBoostsSumTheSkillsAndTheEquipment(bool preset, string defense)
	{
		using (var s = GameSession.As("device-arthur", world =>
		{
			Catalogue(world)["heroSkills"] = JsonNode.Parse("{\"32\":{\"levels\":{\"1\":3,\"2\":6}},\"33\":{\"levels\":{\"1\":2}},\"1\":{\"levels\":{\"1\":4}}}");
			Catalogue(world)["equipmentItems"][0]["levels"]["1"]["bonuses"] = JsonNode.Parse("{\"2\":5,\"20\":7}");
			JsonObject arthur = GameSession.Arthur(world);
			// The hero holds skills 32 and 1 at level 1; skill 33 is in the catalogue but not
			// taken.
			arthur["hero"]["skills"] = JsonNode.Parse("{\"32\":1,\"1\":1}");
			arthur["equipment"][0]["equipped"] = true;
			// Preset slot 1 sets skill 32 to level 2 and nothing else.
			arthur["heroPresets"] = JsonNode.Parse("[{\"type\":\"skills\",\"slot\":1,\"name\":\"War\",\"preset\":{\"32\":2}}]");
		}))
		{
			// Without the preset, defense is 8%: skill 32 at level 1 gives 3 and the equipped
			// item's bonus 2 gives 5. Bonus 20, which no skill takes, is its own 7% row, and skill
			// 1 gives the first details row its 4%. Under the preset, skill 32 at level 2 gives 6%
			// with no equipment added, no bonus 20 row and 0% in that first row.
			if (preset)
				s.Manager.uiScripts.buildingInformationOverlay.ShowPresetHeroBoosts(1);
			else
			{
				UnityPlayer.Tap("uiComponents/userAvatar");
				UnityPlayer.Tap("uiWindows/userProfile/heroLordBoostsButton");
			}
			UIDetailRow[] army = SceneBuilder.Find(Information + "/bonusesView/table").GetComponentsInChildren<UIDetailRow>();
			Assert.Equal(defense, army.Single(r => r.leftValue.text == ScriptLocalization.Get("HeroSkillTroopDefense")).rightValues[0].text);
			Assert.Equal(preset ? null : "7%", army.SingleOrDefault(r => r.leftValue.text == Bonuses.Names[20])?.rightValues[0].text);
			UIDetailRow food = SceneBuilder.Find(Information + "/detailsView/table").GetComponentsInChildren<UIDetailRow>()[0];
			Assert.Equal(preset ? "0%" : "4%", food.rightValues[0].text);
		}
	}
}
