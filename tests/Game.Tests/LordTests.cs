/*
 * Each test builds a session on a world changed before the server starts, acts through taps or
 * GameManager calls, runs frames until client or server settles, and then checks both the client's
 * UI and model and the server's JSON for the logged-in player. Answered works as a barrier: it
 * sends one more request and waits for its answer, relying on the server answering in order. Lord
 * patches the "newPlayer" template, so a fresh device logs in with the hero, equipment, items or
 * alliance a test needs. Tests never overlap, because the assembly turns off parallel test runs.
 */
using System;
using System.Linq;
using System.Text.Json.Nodes;
using SimpleJson;
using UnityEngine;
using Xunit;

// The lord's profile (opened from the HUD avatar): avatar, name and country, skill points, equipment, presets.
public class LordTests
{
	/// <summary>
	/// Root path of the profile window in the scene; the change-avatar panel and the equipment
	/// listing are found beneath it.
	/// </summary>
	const string Profile = "uiWindows/userProfile";

	// A new player whose "newPlayer" template is changed first; the world's upgrades take a second.
	static GameSession Lord(Action<JsonObject> change = null, Action<JsonObject> changeWorld = null)
	{
		// The lambda runs on the server's world before Server.Start, so the settings and the
		// template are in place by the time the new device logs in.
		return new GameSession(world =>
		{
			// Set before change and changeWorld run, so a test's changeWorld can override it, as
			// TheUpgradingItemsHelpButtonAsksTheAllianceOnce does with 600.
			world["settings"]["equipmentUpgradeSeconds"] = 1;
			change?.Invoke(world["newPlayer"].AsObject());
			changeWorld?.Invoke(world);
		});
	}

	// The server answers a connection's requests in order: once this one is answered, so are the ones sent before.
	internal static void Answered(GameSession s)
	{
		// The code stays 0 until an answer arrives; the FAQ content is never checked, only that it
		// came back.
		Response response = new Response();
		RequestManager.Instance.StartCoroutine(RequestManager.Instance.GetFrequentlyAskedQuestions(response));
		s.RunUntil(() => response.Code != 0);
		// One more 0.1 s frame gives the client time to apply the earlier answers before the
		// asserts read its state.
		s.Run(0.1f);
	}

	static UIUserProfile OpenProfile(GameSession s)
	{
		// Two 0.1 s frames let the window show; the component is then taken from the manager's
		// window reference, not looked up by path.
		UnityPlayer.Tap("uiComponents/userAvatar");
		s.Run(0.2f);
		return s.Manager.uiWindows.userProfile.GetComponent<UIUserProfile>();
	}

	static void Equipment(JsonObject player, string equipment)
	{
		// Replaces the whole equipment array, so the player starts with exactly the listed items
		// and nothing else.
		player["equipment"] = JsonNode.Parse(equipment);
	}

	/// <summary>
	/// Level 1 with 600 XP shows "600 / 3K", and the bar reads 600 / 3000 = 0.2; level 3 hides the
	/// bar, so the test treats 3 as the top level.
	/// </summary>
	[Theory]
	[InlineData(1, 600, true, "600 / 3K", 0.2f)]
	[InlineData(3, 1200, false, null, 0f)]
	public void ProfileShowsTheLordWithTheXpBarBelowTheTopLevel(int level, int xp, bool barShown, string barText, float bar)
	{
		// The hero gets the row's level and XP, 3 skill points and no skills; the "3" on the skill
		// points button comes from this sp.
		using (var s = Lord(p => p["hero"] = JsonNode.Parse("{\"level\":" + level + ",\"xp\":" + xp + ",\"sp\":3,\"skills\":{}}")))
		{
			UIUserProfile profile = OpenProfile(s);

			Assert.Equal(Game.Instance.User.Name, profile.userNameLabel.text);
			Assert.Equal("avatar_1", profile.userAvatarSprite.spriteName);
			Assert.Equal(level.ToString(), profile.heroLevelLabel.text);
			Assert.Equal("3", profile.heroSkillPointsButtonLabel.text);
			Assert.Equal("Stamina: 3,000 / 3K", profile.staminaLabel.text);
			Assert.Equal(barShown, profile.heroXPProgressBar.gameObject.activeSelf);
			if (barShown)
			{
				Assert.Equal(barText, profile.heroXPProgressBarLabel.text);
				// Compared to 3 decimal places, so float rounding of 0.2 does not fail the test.
				Assert.Equal(bar, profile.heroXPProgressBar.value, 3);
			}
		}
	}

	// The picker in the profile's change-avatar panel; the server takes avatars 1 to its "avatars" setting.
	[Theory]
	[InlineData(8, "avatar_3")]
	[InlineData(2, "avatar_1")]
	public void PickingAnAvatarShowsItOrTheErrorModal(int avatars, string shown)
	{
		// With 8 allowed avatars the pick of avatar 3 is accepted; with 2 the server refuses, the
		// client keeps avatar_1 and shows the general modal.
		using (var s = new GameSession(world => world["settings"]["avatars"] = avatars))
		{
			UIUserProfile profile = OpenProfile(s);
			profile.ShowChangeAvatarPanel();
			UnityPlayer.Tap(Profile + "/changeUserAvatarPanel/grid/Avatar3");
			Answered(s);

			Assert.Equal(shown, profile.userAvatarSprite.spriteName);
			Assert.Equal(shown, s.Manager.uiComponents.userAvatar.spriteName);
			Assert.Equal(shown == "avatar_3", SceneBuilder.Find(Profile + "/changeUserAvatarPanel/grid/Avatar3/selectSprite").activeSelf);
			Assert.Equal(shown == "avatar_1", s.Manager.uiModals.generalModal.gameObject.activeSelf);
			// The last character of the shown sprite name, minus '0', gives its number (avatar_3
			// gives 3), so the server's stored avatar must match what the client shows; this only
			// works for one-digit avatar numbers.
			Assert.Equal(shown.Last() - '0', GameServer.Int(s.Me["avatar"]));
		}
	}

	/// <summary>
	/// The refused name is one already held by another player of world.json (the map test shows
	/// that player's castle at 99:98).
	/// </summary>
	[Theory]
	[InlineData("Merlin", true)]
	[InlineData("Morgana", false)]
	public void RenamingTellsWhetherTheNameWasTaken(string name, bool renamed)
	{
		using (var s = new GameSession())
		{
			bool? result = null;
			// A static event; GameSession nulls GameManager's static delegate fields at start, so
			// this handler does not outlive the test.
			GameManager.UpdateUserName += ok => result = ok;
			s.Manager.SetUserName(name);
			s.RunUntil(() => result != null);

			Assert.Equal(renamed, result);
			Assert.Equal(renamed, GameServer.Str(s.Me["name"]) == name);
			// The top menu and the profile must both show the name the server holds, whether or
			// not the rename went through.
			Assert.Equal(GameServer.Str(s.Me["name"]), GameSession.Text("uiComponents/cityViewTopMenu/Player Name"));
			Assert.Equal(GameServer.Str(s.Me["name"]), OpenProfile(s).userNameLabel.text);
		}
	}

	// The alliance's flag is for its managers (the new player leads alliance 1 when "rank" is 5, is a member at 0).
	[Theory]
	[InlineData(false, 0, "DE")]
	[InlineData(true, 5, "DE")]
	[InlineData(true, 0, null)]
	public void SettingTheCountryRaisesItsEvent(bool alliance, int rank, string raised)
	{
		// The new player joins alliance 1 at the row's rank; the alliance's own code in world.json
		// is "GB", as the last assert shows.
		using (var s = Lord(p => { p["allianceId"] = 1; p["allianceRank"] = rank; }))
		{
			string user = null, allianceCode = null;
			GameManager.UpdateUserCountry += code => user = code;
			GameManager.UpdateAllianceCountry += code => allianceCode = code;
			// With alliance true only the alliance's flag is asked for: at rank 5 the server sets
			// it and UpdateAllianceCountry fires with "DE"; at rank 0 no event fires and the
			// alliance keeps "GB".
			s.Manager.SetCountryCode("DE", alliance);
			Answered(s);

			Assert.Equal(raised, alliance ? allianceCode : user);
			Assert.Null(alliance ? user : allianceCode);
			Assert.Equal(alliance ? "" : "DE", Game.Instance.User.CountryCode);
			Assert.Equal(alliance ? "" : "DE", GameServer.Str(s.Me["countryCode"]));
			// Traced: (false, 0) gives user "DE" and alliance "GB"; (true, 5) gives the alliance
			// "DE"; (true, 0) leaves it "GB".
			Assert.Equal(alliance ? raised ?? "GB" : "GB", GameServer.Str(s.Server.Alliance(1)["countryCode"]));
		}
	}

	// Points go on the skill at once; the server's lord then replaces the client's (it had more points than the client
	// thought); when the server refuses them (it has fewer), the skill and the unspent points are as before and the
	// failure modal shows.
	[Theory]
	[InlineData(5, 2, 3)]
	[InlineData(1, 0, 3)]
	public void SpentSkillPointsStayOrComeBackWhenRefused(int serverPoints, int skillLevel, int unspent)
	{
		using (var s = Lord(p => p["hero"]["sp"] = 3))
		{
			// Only the server's copy changes, to 5 or 1 points, while the client still believes
			// the player has 3.
			lock (s.Server.World) s.Me["hero"]["sp"] = serverPoints;
			Hero hero = Game.Instance.HeroHandler.Hero;
			hero.AddPointToSkill(4);
			hero.AddPointToSkill(4);
			// Both points were added locally first; this sends the same two points on skill 4 to
			// the server.
			s.Manager.AddHeroSkillPoints((JSONClass)JSON.Parse("{\"4\":2}"));
			// An accepted request replaces the Hero object with the server's, so a reference
			// change means success; a refusal shows the modal instead.
			s.RunUntil(() => Game.Instance.HeroHandler.Hero != hero || s.Manager.uiModals.generalModal.gameObject.activeSelf);
			hero = Game.Instance.HeroHandler.Hero;

			Assert.Equal(skillLevel, hero.GetSkillCurrentLevel(4));
			Assert.Equal(unspent, hero.AvailableSkillPoints);
			Assert.Equal(skillLevel == 0, s.Manager.uiModals.generalModal.gameObject.activeSelf);
			// Traced: with 5 on the server, 5 - 2 leaves 3 there and the client takes the server's
			// 3; with 1 the request is refused, the client goes back to 3 and the server keeps 1,
			// which is 3 - 2.
			Assert.Equal(unspent - (skillLevel == 0 ? 2 : 0), GameServer.Int(s.Me["hero"]["sp"]));
		}
	}

	// XP from a quest raises the lord a level on the server; the profile follows and the level-up modal shows.
	[Fact]
	public void ALevelGainedShowsTheLevelUpModalAndTheProfileFollows()
	{
		// Level 1 needs 3K XP; the asserts imply quest 31 gives 100, so 2950 + 100 - 3000 leaves
		// "50" towards the next level's 6K.
		using (var s = Lord(p => { p["hero"]["xp"] = 2950; p["completedQuests"] = JsonNode.Parse("[31]"); }))
		{
			UIUserProfile profile = OpenProfile(s);
			// Single throws if the client's quest list lacks quest 31, so the completed-quest
			// setup must reach the client.
			s.Manager.CollectCityQuest(s.Manager.cityQuests.Single(q => q.GetID() == 31), null);
			UIHeroLevelUpModal modal = s.Manager.uiModals.heroLevelUpModal;
			s.RunUntil(() => modal.gameObject.activeSelf);

			Assert.Equal(new[] { "Level 2", "+20", "+1", "2" }, new[] { modal.levelLabel.text, modal.powerLabel.text, modal.skillPointsLabel.text, modal.availableSkillPointsLabel.text });
			Assert.Equal("2", profile.heroLevelLabel.text);
			Assert.Equal("2", profile.heroSkillPointsButtonLabel.text);
			Assert.Equal("50 / 6K", profile.heroXPProgressBarLabel.text);
		}
	}

	// The helmet from the profile's equipment screen: equipped when the screen closes, then upgraded in a second.
	[Fact]
	public void EquipmentIsEquippedAndUpgradedFromItsListing()
	{
		// One Iron Helmet, not equipped, with 3 items owned; the next level needs 2, hence "3 / 2"
		// below.
		using (var s = Lord(p => Equipment(p, "[{\"id\":1,\"level\":1,\"items\":3,\"equipped\":false,\"slotId\":1}]")))
		{
			OpenProfile(s);
			UIHeroEquipmentListing listing = s.Manager.uiScripts.uiHeroEquipmentWindow.listing;
			s.Manager.uiScripts.uiHeroEquipmentWindow.ShowItem(1);
			s.Run(0.3f);
			Assert.Equal(new[] { "Iron Helmet", "LEVEL 1", "3 / 2" }, new[] { listing.titleLabel.text, listing.levelLabel.text, listing.ownedLabel.text });
			Assert.Equal("Troop Defense", GameSession.Text(Profile + "/listing/detailsGrid/detailItemPrefab(Clone)/leftValue"));
			Assert.True(listing.equipButton.activeSelf && !listing.removeButton.activeSelf && listing.upgradeButton.gameObject.activeSelf);

			UnityPlayer.Tap(Profile + "/listing/equipButton");
			UIWindow.GoBack();
			// Closing the screen sends the equip; Answered waits until the server holds it.
			Answered(s);
			Assert.True(GameServer.Bool(s.Me["equipment"][0]["equipped"]));

			OpenProfile(s);
			s.Manager.uiScripts.uiHeroEquipmentWindow.ShowItem(1);
			UnityPlayer.Tap(Profile + "/listing/upgradeButton");
			UnityPlayer.Tap("uiScripts/uiUpgradeEquipmentOverlay/upgradeButton");
			// The timer exists once the server has started the upgrade; Lord set it to last one
			// second.
			s.RunUntil(() => Game.Instance.UpgradeEquipmentTimer != null);
			Assert.Equal("Upgrading Helmet to level 2", s.Manager.uiScripts.uiQueue.GetComponentsInChildren<UIQueueTimer>().Single().timerNameLabel.text);
			// 60 s of game time is an upper bound for the one-second upgrade plus the
			// notification.
			s.RunUntil(() => UINotification.Instance.titleLabel.text == "Equipment Upgraded", 60);

			Assert.Equal("Iron Helmet is now level 2.", UINotification.Instance.textLabel.text);
			Assert.Equal(2, Game.Instance.HeroCurrentEquipment.CurrentEquipmentItems.Single().CurrentLevel);
			// The upgrade used 2 of the 3 items, leaving 1; 300 is the silver left after the
			// server's charge.
			Assert.Equal(new[] { 2, 1, 300 }, new[] { GameServer.Int(s.Me["equipment"][0]["level"]), GameServer.Int(s.Me["equipment"][0]["items"]), GameServer.Int(s.Me["resources"]["silver"]) });
		}
	}

	// Two helmets, the first worn; one visit of an item (its id, then + equip / - remove): closing the screen sends at
	// most the changed item, and nothing when the lord wears what he wore.
	[Theory]
	[InlineData("2+", false, true)]
	[InlineData("1-", false, false)]
	[InlineData("1-+", true, false)]
	[InlineData("1+", true, false)]
	public void ClosingTheEquipmentScreenSendsOnlyTheChange(string visit, bool first, bool second)
	{
		// Both helmets share slot 1; the second is added to the catalogue as Gold Helmet so the
		// listing can show it.
		using (var s = Lord(p => Equipment(p, "[{\"id\":1,\"level\":1,\"items\":1,\"equipped\":true,\"slotId\":1},{\"id\":2,\"level\":1,\"items\":1,\"equipped\":false,\"slotId\":1}]"),
			world => world["catalogue"]["equipmentItems"].AsArray().Add(JsonNode.Parse("{\"id\":2,\"name\":\"Gold Helmet\",\"type\":\"Helmet\",\"group\":\"set2\",\"maxLevel\":1,\"levels\":{\"1\":{\"bonuses\":{}}}}"))))
		{
			OpenProfile(s);
			// The first character is the item id (visit[0] - '0'); each following '+' or '-'
			// becomes one tap.
			s.Manager.uiScripts.uiHeroEquipmentWindow.ShowItem(visit[0] - '0');
			foreach (char edit in visit.Substring(1))
			{
				UnityPlayer.Tap(Profile + (edit == '+' ? "/listing/equipButton" : "/listing/removeButton"));
			}
			// ShowClean closes every window, which sends any change; the short run and Answered
			// let the server apply it.
			UIWindow.ShowClean();
			s.Run(0.2f);
			Answered(s);

			// Traced: "2+" swaps the worn helmet to 2; "1-" leaves none worn; "1-+" and "1+" leave
			// the lord as he was, so nothing changes on the server.
			Assert.Equal(new[] { first, second }, s.Me["equipment"].AsArray().Select(e => GameServer.Bool(e["equipped"])));
		}
	}

	// An accessory taken off the second slot and put on again goes back there, beside the first slot's.
	[Fact]
	public void AnItemRemovedAndEquippedAgainKeepsItsSlot()
	{
		// Two accessories of set1 in slots 1 and 2; the catalogue is replaced with just these two.
		using (var s = Lord(p => Equipment(p, "[{\"id\":2,\"level\":1,\"items\":1,\"equipped\":true,\"slotId\":1},{\"id\":3,\"level\":1,\"items\":1,\"equipped\":true,\"slotId\":2}]"),
			world => world["catalogue"]["equipmentItems"] = JsonNode.Parse("[{\"id\":2,\"type\":\"Accessory\",\"group\":\"set1\",\"maxLevel\":1,\"levels\":{\"1\":{\"bonuses\":{}}}},{\"id\":3,\"type\":\"Accessory\",\"group\":\"set1\",\"maxLevel\":1,\"levels\":{\"1\":{\"bonuses\":{}}}}]")))
		{
			OpenProfile(s);
			s.Manager.uiScripts.uiHeroEquipmentWindow.ShowItem(3);
			UnityPlayer.Tap(Profile + "/listing/removeButton");
			UnityPlayer.Tap(Profile + "/listing/equipButton");
			// Checked on the client model straight after the taps, with no server round trip.
			Assert.Equal(new[] { (1, true), (2, true) }, Game.Instance.HeroCurrentEquipment.CurrentEquipmentItems.Select(e => (e.SlotId, e.IsEquipped)));
		}
	}

	// The overlay's upgrade takes the items the next level needs (2); the server also wants its silver (200).
	[Theory]
	[InlineData(2, 500, true, true)]
	[InlineData(1, 500, false, false)]
	[InlineData(3, 100, true, false)]
	public void UpgradeNeedsTheItemsAndTheSilver(int items, int silver, bool enabled, bool started)
	{
		// The player owns the row's count of the helmet's items and the row's silver.
		using (var s = Lord(p => { Equipment(p, "[{\"id\":1,\"level\":1,\"items\":" + items + ",\"equipped\":false,\"slotId\":1}]"); p["resources"]["silver"] = silver; }))
		{
			OpenProfile(s);
			s.Manager.uiScripts.uiHeroEquipmentWindow.ShowItem(1);
			UnityPlayer.Tap(Profile + "/listing/upgradeButton");
			UIUpgradeEquipmentOverlay overlay = s.Manager.uiScripts.uiUpgradeEquipmentOverlay;
			// The button is enabled by the item count alone: 3 items with 100 silver still enable
			// it.
			Assert.Equal(enabled, overlay.upgradeButton.isEnabled);
			// The tap is tried in every row; only the server decides whether the upgrade starts.
			UnityPlayer.Tap("uiScripts/uiUpgradeEquipmentOverlay/upgradeButton");
			Answered(s);

			Assert.Equal(started, Game.Instance.UpgradeEquipmentTimer != null);
			// Traced: 2 items and 500 silver start it and leave 0 items; 3 items with 100 silver
			// are refused for silver and keep all 3.
			Assert.Equal(started ? items - 2 : items, GameServer.Int(s.Me["equipment"][0]["items"]));
			Assert.Equal(started ? items - 2 : items, Game.Instance.HeroCurrentEquipment.CurrentEquipmentItems.Single().ItemsOwned);
		}
	}

	// While an item upgrades, its listing offers an alliance member the help button once; its request marks the timer.
	[Fact]
	public void TheUpgradingItemsHelpButtonAsksTheAllianceOnce()
	{
		// Alliance member with a 600-second upgrade, so the timer is still running while the help
		// button is checked.
		using (var s = Lord(p => { Equipment(p, "[{\"id\":1,\"level\":1,\"items\":2,\"equipped\":false,\"slotId\":1}]"); p["allianceId"] = 1; },
			world => world["settings"]["equipmentUpgradeSeconds"] = 600))
		{
			UIHeroEquipmentListing listing = s.Manager.uiScripts.uiHeroEquipmentWindow.listing;
			OpenProfile(s);
			s.Manager.uiScripts.uiHeroEquipmentWindow.ShowItem(1);
			UnityPlayer.Tap(Profile + "/listing/upgradeButton");
			UnityPlayer.Tap("uiScripts/uiUpgradeEquipmentOverlay/upgradeButton");
			s.RunUntil(() => Game.Instance.UpgradeEquipmentTimer != null);
			// Closing and reopening rebuilds the listing, so its buttons reflect the running
			// timer.
			UIWindow.ShowClean();
			OpenProfile(s);
			s.Manager.uiScripts.uiHeroEquipmentWindow.ShowItem(1);
			s.Run(0.3f);
			Assert.True(listing.helpButton.gameObject.activeSelf && !listing.upgradeButton.gameObject.activeSelf);

			UnityPlayer.Tap(Profile + "/listing/helpButton");
			s.RunUntil(() => Game.Instance.UpgradeEquipmentTimer.isHelpRequested());
			s.Run(0.3f);
			Assert.True(listing.speedUpButton.gameObject.activeSelf && !listing.helpButton.gameObject.activeSelf);
			// The server counts one help request on the player's upgradeEquipment timer.
			Assert.Equal(1, GameServer.Int(s.Me["timers"]["upgradeEquipment"]["helps_requested"]));
		}
	}

	/// <summary>
	/// The chest holds two of item 1 and one of id 99, which the catalogue lacks; only the known
	/// item gets a row and is added, 3 + 2 = 5.
	/// </summary>
	[Fact]
	public void AnOpenedEquipmentChestShowsAndAddsItsItems()
	{
		using (var s = Lord(p => Equipment(p, "[{\"id\":1,\"level\":1,\"items\":3,\"equipped\":false,\"slotId\":1}]")))
		{
			s.Manager.EquipmentChestOpened((JSONArray)JSON.Parse("[{\"id\":1,\"amount\":2},{\"id\":99,\"amount\":1}]"));
			EquipmentItemsReceivedModal modal = s.Manager.uiModals.equipmentItemsReceivedModal;

			Assert.True(modal.gameObject.activeSelf);
			UIDetailRow row = modal.grid.GetComponentsInChildren<UIDetailRow>().Single();
			Assert.Equal(new[] { "Iron Helmet", "x2" }, new[] { row.leftValue.text, row.rightValues[0].text });
			Assert.Equal(5, Game.Instance.HeroCurrentEquipment.CurrentEquipmentItems.Single().ItemsOwned);
		}
	}

	// Slot 1's equipment is chosen in the listing's preset mode; the skills and equipment presets are saved, equipped
	// with the equip item (the lord takes them) and cleared with the reset item.
	[Fact]
	public void APresetIsSavedEquippedAndReset()
	{
		// One unequipped helmet, 3 skill points and one each of items 4 and 5; the equip uses item
		// 4 and the reset item 5, as the asserts show.
		using (var s = Lord(p =>
		{
			Equipment(p, "[{\"id\":1,\"level\":1,\"items\":1,\"equipped\":false,\"slotId\":1}]");
			p["hero"]["sp"] = 3;
			p["items"] = JsonNode.Parse("{\"4\":1,\"5\":1}");
		}))
		{
			UIHeroEquipmentListing listing = s.Manager.uiScripts.uiHeroEquipmentWindow.listing;
			// The listing is set up directly, without opening the profile, and the equip click
			// marks the helmet for the preset being built.
			listing.SetItem(Game.Instance.HeroCurrentEquipment.CurrentEquipmentItems[0], 1, null, true, 1);
			listing.OnEquipClick();
			// An equipment preset and a skills preset, both saved in slot 1; Answered waits for
			// both saves.
			s.Manager.SaveHeroPreset("equipment", "Gear", 1, null, (JSONClass)JSON.Parse("{\"1\":1}"));
			s.Manager.SaveHeroPreset("skills", "Attack", 1, (JSONClass)JSON.Parse("{\"4\":2}"), null);
			Answered(s);
			Assert.Equal(2, s.Me["heroPresets"].AsArray().Count);
			Assert.Equal(new[] { 1, 1 }, new[] { Game.Instance.HeroPresets.AvailableEquipmentPresets.Single().SlotId, Game.Instance.HeroPresets.AvailableSkillsPresets.Single().SlotId });

			s.Manager.EquipHeroPreset(Game.Instance.Items.GetEquipHeroPresetItem(), 1);
			s.RunUntil(() => Game.Instance.HeroCurrentEquipment.CurrentEquipmentItems[0].IsEquipped);
			Assert.Equal(2, Game.Instance.HeroHandler.Hero.GetSkillCurrentLevel(4));
			// The preset's two points on skill 4 came out of the 3 unspent, leaving 1.
			Assert.Equal(1, Game.Instance.HeroHandler.Hero.AvailableSkillPoints);
			Assert.True(GameServer.Bool(s.Me["equipment"][0]["equipped"]));
			Assert.Equal("1", OpenProfile(s).heroSkillPointsButtonLabel.text);

			s.Manager.ResetHeroPreset(Game.Instance.Items.GetResetHeroPresetItem(), 1);
			Answered(s);
			Assert.Empty(s.Me["heroPresets"].AsArray());
			// The reset used up the one item 5 the player had.
			Assert.Equal(0, Game.Instance.Items.GetItemsNoOwned("5"));
		}
	}

	[Fact]
	public void EquippingAnEmptyPresetSlotShowsItsNotification()
	{
		// Slot 2 was never saved, so the equip is refused and the one item 4 is not used.
		using (var s = Lord(p => p["items"] = JsonNode.Parse("{\"4\":1}")))
		{
			s.Manager.EquipHeroPreset(Game.Instance.Items.GetEquipHeroPresetItem(), 2);
			Answered(s);

			Assert.Equal("The preset could not be equipped.", UINotification.Instance.textLabel.text);
			Assert.Equal(1, Game.Instance.Items.GetItemsNoOwned("4"));
		}
	}
}
