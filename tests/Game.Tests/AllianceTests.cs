/*
 * Drives the alliance screens and leaderboards end to end. Each test builds a GameSession from the
 * shared world, optionally edited by a lambda, then calls GameManager entry points or taps scene
 * paths with UnityPlayer. It then polls with RunUntil or WaitNotice until the server's reply has
 * reached the UI. Assertions read both the client's state (Game.Instance, labels, active flags)
 * and the server's world through s.Server, so each test checks that the two agree. AddPlayer and
 * Shown are the shared helpers, and every session is disposed at the end of its using block.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text.Json.Nodes;
using I2.Loc;
using SimpleJson;
using UnityEngine;
using Xunit;

// Alliances and leaderboards, driven as a player would: windows, rows and buttons of the built scene against the
// server stand-in. The world's Arthur (device-arthur) leads <RT> (open), Morgana (device-morgana) leads <FAY>
// ("join": applications) and is the kingdom's king; a new device is a new player, never in an alliance.
public class AllianceTests
{
	/// <summary>
	/// Appends a player record with fixed power 800 and avatar 1 to the world's players array;
	/// allianceId 0 with rank 0 leaves the player outside any alliance. Example: one call for
	/// Gawain in alliance 1 raises RT's shown power from 5,200 to 6,000.
	/// </summary>
	static void AddPlayer(JsonObject world, int id, string name, int allianceId, int rank)
	{
		world["players"].AsArray().Add(new JsonObject { ["id"] = id, ["name"] = name, ["power"] = 800, ["avatar"] = 1, ["allianceId"] = allianceId, ["allianceRank"] = rank });
	}

	/// <summary>
	/// A path counts as shown only when it resolves and all its ancestors are active too
	/// (activeInHierarchy). A missing object gives false instead of throwing, so the check can sit
	/// inside RunUntil polls.
	/// </summary>
	static bool Shown(string path) { GameObject go = SceneBuilder.Find(path); return go != null && go.activeInHierarchy; }

	/// <summary>
	/// A null device starts a new player with no alliance, who gets the join list (row 1 is RT) and
	/// the join promo. Arthur gets his own alliance's profile and no promo. Both paths must end on
	/// the text &lt;RT&gt;Round Table.
	/// </summary>
	[Theory]
	[InlineData(null, "joinAllianceTab/grid/1/allianceNameLabel", true)]
	[InlineData("device-arthur", "allianceProfile/nameLabel", false)]
	public void AllianceButtonOpensTheJoinWindowOrThePlayersAlliance(string device, string shows, bool promo)
	{
		using (var s = GameSession.As(device))
		{
			s.Manager.LaunchJoinAllianceOrAllianceWindow();
			// Waits on both the object and its text because the list and the profile fill in only
			// after the server replies.
			s.RunUntil(() => Shown(shows) && GameSession.Text(shows) == "<RT>Round Table");
			Assert.Equal(promo, s.Manager.uiModals.joinAlliancePromo.gameObject.activeSelf);
		}
	}

	[Fact]
	public void JoinTabListsOpenAlliancesFirstAndSearchesByName()
	{
		// Zeta Guild (status join) is inserted at the front of the world's list. The expected
		// order open, join, join therefore shows the client putting open alliances first rather
		// than keeping the server's order.
		using (var s = new GameSession(w => w["alliances"].AsArray().Insert(0, JsonNode.Parse("{\"id\":3,\"name\":\"Zeta Guild\",\"acronym\":\"ZG\",\"status\":\"join\"}"))))
		{
			var tab = s.Manager.uiWindows.joinAllianceTab.GetComponent<UIJoinAllianceTab>();
			s.Manager.LaunchJoinAllianceOrAllianceWindow();
			// Three rows: RT, FAY and the inserted Zeta Guild; once they are in, the preloader
			// must be hidden.
			s.RunUntil(() => tab.grid.transform.childCount == 3);
			Assert.False(tab.preloader.activeSelf);
			Assert.Equal("1", tab.grid.transform.GetChild(0).name);
			Assert.Equal(new[] { "open", "join", "join" }, Game.Instance.Alliances.Select(a => a.Status));
			Assert.Equal("Leader: Arthur", GameSession.Text("grid/1/allianceLeaderLabel"));
			// RT's details: Arthur alone at 5,200 power, one member and gift level 2, joined by
			// fixed runs of five spaces.
			Assert.Equal("Power: 5,200     Members: 1     Gift Level: 2", GameSession.Text("grid/1/allianceDetails"));
			// The open alliance offers Join and no Apply, while alliance 3 (status join) offers
			// Apply.
			Assert.True(Shown("grid/1/joinButton") && !Shown("grid/1/applyButton") && Shown("grid/3/applyButton"));

			// Clearing first lets childCount count only the search results. The lower-case "fay"
			// still finds Fay Circle, so the search ignores case.
			tab.ClearList();
			s.Manager.GetJoinAlliances("fay");
			s.RunUntil(() => tab.grid.transform.childCount == 1);
			Assert.Equal("<FAY>Fay Circle", GameSession.Text("grid/2/allianceNameLabel"));
			tab.ClearList();
			s.Manager.GetJoinAlliances("zzz");
			// An empty result shows the no-results label and leaves the grid without rows.
			s.RunUntil(() => tab.noResultsLabel.activeSelf);
			Assert.Equal(0, tab.grid.transform.childCount);
		}
	}

	[Theory]
	[InlineData(true)]
	[InlineData(false)]
	public void JoinButtonJoinsWithFreeGoldTheFirstTime(bool neverBeen)
	{
		// neverBeenInAlliance picks the reward path. True gives a modal with the free-gold notice
		// and 100 extra gold. False gives only a join notification and leaves the free gold button
		// visible.
		using (var s = new GameSession(w => w["newPlayer"]["neverBeenInAlliance"] = neverBeen))
		{
			s.Manager.LaunchJoinAllianceOrAllianceWindow();
			s.RunUntil(() => Shown("grid/1/joinButton"));
			UnityPlayer.Tap("grid/1/joinButton");
			string expected = ScriptLocalization.Get(neverBeen ? "Notice100Gold" : "JoinAllianceSuccess");
			s.RunUntil(() => (neverBeen ? s.Manager.uiModals.generalModal.messageLabel.text : UINotification.Instance.textLabel.text) == expected);
			s.RunUntil(() => Game.Instance.User.AllianceId == 1);
			// Player(3) is the new player's server record: gold 200 with the first-join bonus, 100
			// without.
			Assert.Equal(neverBeen ? 200 : 100, GameServer.Int(s.Server.Player(3)["gold"]));
			Assert.Equal(!neverBeen, s.Manager.uiComponents.freeGoldButton.activeSelf);
		}
	}

	[Fact]
	public void RefusedJoinShowsTheFailure()
	{
		// Capping members at 1 makes RT, which already holds Arthur, full, so the server refuses
		// the join.
		using (var s = new GameSession(w => w["settings"]["allianceMembersMax"] = 1))
		{
			UIUserMenu menu = s.Manager.uiScripts.uiUserMenu;
			menu.ShowUserMenu(1, "<RT>", "Arthur", 1, "open", 1);
			Assert.True(menu.joinAllianceButton.gameObject.activeSelf);
			UnityPlayer.Tap("uiWindows/userMenuOverlay/joinAllianceButton");
			// The modal joins the localized failure text and the server's message with a colon.
			s.RunUntil(() => s.Manager.uiModals.generalModal.messageLabel.text == ScriptLocalization.JoinAllianceFailed + ": Alliance is full");
			UnityPlayer.Tap("generalModal/Close Button");
			Assert.False(s.Manager.uiModals.generalModal.gameObject.activeSelf);
			// The direct JointAlliance call reports the refusal as a notification rather than the
			// modal, and the player keeps alliance 0.
			s.Manager.JointAlliance(1);
			s.WaitNotice(ScriptLocalization.Get("JoinAllianceFailed"));
			Assert.Equal(0, Game.Instance.User.AllianceId);
		}
	}

	// Unblocking the player refreshes his menu without opening a closed alliance's join button.
	[Fact]
	public void UnblockingKeepsAClosedAlliancesJoinButtonOff()
	{
		// The new player starts with Arthur (id 1) blocked, so the menu opens with the unblock
		// button.
		using (var s = new GameSession(w => w["newPlayer"]["blockedUsers"] = new JsonArray(1)))
		{
			UIUserMenu menu = s.Manager.uiScripts.uiUserMenu;
			menu.ShowUserMenu(1, "<RT>", "Arthur", 1, "closed", 1);
			UnityPlayer.Tap("uiWindows/userMenuOverlay/unblockUserButton");
			UnityPlayer.Tap("uiModals/generalModalWithConfirmation/okButton");
			// Unblocking goes through the server, so the test waits for the client's block list
			// before checking the refreshed menu. The join button is visible but disabled because
			// the alliance status is closed.
			s.RunUntil(() => !s.Manager.CheckIfUserIsBlocked(1));
			Assert.True(menu.joinAllianceButton.gameObject.activeSelf && !menu.joinAllianceButton.isEnabled);
		}
	}

	[Fact]
	public void PlayerAppliesToAnAllianceAndAcceptsAnInvitation()
	{
		// The new player holds a pending invitation from alliance 1 (RT).
		using (var s = new GameSession(w => w["newPlayer"]["allianceInvites"] = new JsonArray(1)))
		{
			s.Manager.LaunchJoinAllianceOrAllianceWindow();
			// Row 2 is FAY, whose join status offers Apply instead of Join.
			s.RunUntil(() => Shown("grid/2/applyButton"));
			UnityPlayer.Tap("grid/2/applyButton");
			s.WaitNotice(ScriptLocalization.Get("AllianceApplicationSuccessfulText"));
			// The server records the application in FAY's applications list; 3 is the new player's
			// id.
			Assert.Contains(3, s.Server.Alliance(2)["applications"].AsArray().Select(id => (int)id));
			// Accepting RT's invitation puts the player in alliance 1.
			s.Manager.PlayerAllianceActions("accept", 1);
			s.RunUntil(() => Game.Instance.User.AllianceId == 1);
		}
	}

	[Fact]
	public void LeaderAcceptsAnApplicationAndInvitesAPlayer()
	{
		// Morgana leads FAY (alliance 2, index 1 of the world's alliances). Percival (3) and
		// Gawain (4) start outside any alliance, and Percival has already applied to FAY.
		using (var s = GameSession.As("device-morgana", w => { AddPlayer(w, 3, "Percival", 0, 0); AddPlayer(w, 4, "Gawain", 0, 0); w["alliances"][1]["applications"] = new JsonArray(3); }))
		{
			// Accepting as leader changes the applicant's server record, which the test polls.
			s.Manager.AllianceMemberActions("accept", 3);
			s.RunUntil(() => (int)s.Server.Player(3)["allianceId"] == 2);
			s.Manager.uiScripts.uiUserMenu.ShowUserMenu(1, "", "Gawain", 4);
			UnityPlayer.Tap("uiWindows/userMenuOverlay/inviteInAllianceButton");
			s.WaitNotice(ScriptLocalization.Get("AllianceInviteSuccessfulText"));
			Assert.Contains(2, s.Server.Player(4)["allianceInvites"].AsArray().Select(id => (int)id));
			// Inviting Arthur (id 1), who is already in RT, is refused with the
			// already-in-alliance notice.
			s.Manager.AllianceMemberActions("invite", 1);
			s.WaitNotice(ScriptLocalization.Get("AllianceInvitationAlreayInAllianceErrorText"));
		}
	}

	// The notice follows the server's message: a full list, a player already in an alliance, anything else.
	[Theory]
	[InlineData(null, "apply", 2, 0, "AllianceApplicationListFullErrorText")]
	[InlineData("device-arthur", "apply", 2, 10, "AllianceInvitationAlreayInAllianceErrorText")]
	[InlineData(null, "apply", 9, 10, "AllianceApplicationGenericErrorText")]
	[InlineData("device-arthur", "accept", 2, 10, "AllianceInvitationAlreayInAllianceErrorText")]
	[InlineData(null, "accept", 2, 10, "AllianceInvitationGenericErrorText")]
	public void RefusedAllianceActionShowsTheNoticeForTheServersMessage(string device, string action, int allianceId, int applicationsMax, string notice)
	{
		// Row by row: applicationsMax 0 leaves FAY's list no room; Arthur is already in RT,
		// whether applying or accepting; alliance 9 gets the generic application error; a new
		// player accepting FAY gets the generic invitation error.
		using (var s = GameSession.As(device, w => w["settings"]["allianceApplicationsMax"] = applicationsMax))
		{
			s.Manager.PlayerAllianceActions(action, allianceId);
			s.WaitNotice(ScriptLocalization.Get(notice));
		}
	}

	[Fact]
	public void CreateChecksNameAndAcronymThenCreates()
	{
		using (var s = new GameSession())
		{
			var taken = new List<bool>();
			// Each check answers through the callback, so the list fills in reply order, and
			// waiting for each count keeps that order fixed. Lower-case "round table" and "rt"
			// still count as taken, so the checks ignore case.
			s.Manager.CheckAllianceName("round table", taken.Add);
			s.RunUntil(() => taken.Count == 1);
			s.Manager.CheckAllianceAcronym("rt", taken.Add);
			s.RunUntil(() => taken.Count == 2);
			s.Manager.CheckAllianceName("New Order", taken.Add);
			s.RunUntil(() => taken.Count == 3);
			s.Manager.CheckAllianceAcronym("NO", taken.Add);
			s.RunUntil(() => taken.Count == 4);
			Assert.Equal(new[] { true, true, false, false }, taken);

			var results = new List<JSONNode>();
			// A taken name fails even with a free acronym, and the callback gets the server's
			// error JSON.
			s.Manager.CreateAlliance("Round Table", "XX", results.Add);
			s.RunUntil(() => results.Count == 1);
			Assert.Equal("Alliance name taken", results[0]["errorMessage"].Value);
			// On success the callback gets null, and the creator's alliance becomes current with
			// rank 5.
			s.Manager.CreateAlliance("New Order", "NO", results.Add);
			s.RunUntil(() => results.Count == 2 && Game.Instance.User.AllianceAcronym == "NO");
			Assert.Null(results[1]);
			Assert.Equal(5, Game.Instance.User.AllianceRank);
		}
	}

	[Fact]
	public void AllianceWindowShowsTheAllianceAndMembersWhoCanBeRankedAndKicked()
	{
		// Gawain joins RT with rank 1, which brings RT to 5,200 + 800 = 6,000 power and two
		// members.
		using (var s = GameSession.As("device-arthur", w => AddPlayer(w, 3, "Gawain", 1, 1)))
		{
			s.Manager.LaunchJoinAllianceOrAllianceWindow();
			s.RunUntil(() => GameSession.Text("allianceProfile/detailsLabel") == "Power: 6,000     Members: 2");
			Assert.Equal("Leader: Arthur", GameSession.Text("allianceProfile/leaderLabel"));
			UnityPlayer.Tap("allianceProfile/membersButton");
			s.RunUntil(() => Shown("allianceMembersViews/grid/3"));
			// The player's own row is wrapped in the [F6CB51] colour tag; other members are plain.
			Assert.Equal("[F6CB51]Arthur[-]", GameSession.Text("allianceMembersViews/grid/1/leftValue"));
			Assert.Equal("Gawain", GameSession.Text("allianceMembersViews/grid/3/leftValue"));

			var ranked = new List<bool>();
			// Rank 4 is granted and rank 5 refused, and the server keeps 4.
			s.Manager.SetAllianceUserRank(3, 4, ranked.Add);
			s.RunUntil(() => ranked.Count == 1);
			s.Manager.SetAllianceUserRank(3, 5, ranked.Add);
			s.RunUntil(() => ranked.Count == 2);
			Assert.Equal(new[] { true, false }, ranked);
			Assert.Equal(4, (int)s.Server.Player(3)["allianceRank"]);

			// A kick removes the member's row and resets his alliance to 0 on the server; a second
			// kick of the same player fails.
			s.Manager.KickAllianceUser(3);
			s.RunUntil(() => s.Manager.uiModals.generalModal.messageLabel.text == ScriptLocalization.KickSuccess);
			Assert.Null(SceneBuilder.Find("allianceMembersViews/grid/3"));
			Assert.Equal(0, (int)s.Server.Player(3)["allianceId"]);
			s.Manager.KickAllianceUser(3);
			s.RunUntil(() => s.Manager.uiModals.generalModal.messageLabel.text == ScriptLocalization.KickFailed);
		}
	}

	[Theory]
	[InlineData("device-arthur", "LeaveAllianceSuccess", 0)]
	[InlineData("device-morgana", "ErrorWonderKingCannotLeaveAlliance", 2)]
	public void LeaveDropsTheAllianceThingsOrIsRefusedForTheKing(string device, string notice, int allianceAfter)
	{
		// Arthur may leave; Morgana, the kingdom's king, is refused and stays in alliance 2.
		using (var s = GameSession.As(device))
		{
			Game game = Game.Instance;
			// An alliance chat, an alliance event, a solo event, a gift and a hidden events button
			// are set up so the test can see which of them leaving undoes.
			s.Manager.JoinChannel("alliance_" + game.User.AllianceId);
			s.RunUntil(() => game.IsAllianceChatJoined);
			game.GameEvents.Add(new GameEvent(JSON.Parse("{\"id\":1,\"type\":\"alliance\"}")));
			game.GameEvents.Add(new GameEvent(JSON.Parse("{\"id\":2,\"type\":\"solo\"}")));
			game.PlayerAllianceGifts.Add(new AllianceGift());
			s.Manager.uiComponents.eventsButton.SetActive(false);

			// On success the alliance chat is left, the alliance-type event and all alliance gifts
			// are dropped, the solo event stays and the events button is shown again. On refusal
			// all of them stay as they were.
			s.Manager.LeaveAlliance();
			s.WaitNotice(ScriptLocalization.Get(notice));
			Assert.Equal(allianceAfter != 0, game.IsAllianceChatJoined);
			Assert.Equal(allianceAfter, (int)s.Server.Player(game.User.Id)["allianceId"]);
			Assert.Equal(allianceAfter == 0 ? 2 : 3, game.GameEvents.Count);
			Assert.Equal(allianceAfter == 0 ? 0 : 1, game.PlayerAllianceGifts.Count);
			Assert.Equal(allianceAfter == 0, s.Manager.uiComponents.eventsButton.activeSelf);
		}
	}

	[Fact]
	public void LeaderboardsRankPlayersAndAlliancesWithThePlayersRowHighlighted()
	{
		using (var s = GameSession.As("device-arthur"))
		{
			// Each tab reuses the same grid paths, so after each tap the test waits on the first
			// row's text. Arthur's rows carry the [F6CB51] highlight on the power boards; on the
			// kills board Morgana leads with 4,600.
			UnityPlayer.Tap("cityViewTopMenu/leaderboardsButton");
			s.RunUntil(() => Shown("leaderboards/grid/2") && GameSession.Text("leaderboards/PowerPlayers") == "Power Players: <RT>Arthur");
			Assert.Equal("1. [F6CB51]<RT>Arthur[-]", GameSession.Text("leaderboards/grid/1/leftValue"));
			Assert.Equal("2. <FAY>Morgana", GameSession.Text("leaderboards/grid/2/leftValue"));
			Assert.Equal("5,200", GameSession.Text("leaderboards/grid/1/rightValues 0"));
			UnityPlayer.Tap("leaderboards/PowerAlliances");
			s.RunUntil(() => GameSession.Text("leaderboards/grid/1/leftValue") == "1. [F6CB51]<RT>Round Table[-]");
			Assert.Equal("2. <FAY>Fay Circle", GameSession.Text("leaderboards/grid/2/leftValue"));
			UnityPlayer.Tap("leaderboards/KillsPlayers");
			s.RunUntil(() => GameSession.Text("leaderboards/grid/1/leftValue") == "1. <FAY>Morgana");
			Assert.Equal("4,600", GameSession.Text("leaderboards/grid/1/rightValues 0"));
		}
	}
}
