/*
 * Tests the chat preview, the chat window's three rooms and the player menu opened from a chat
 * line, with a second player on the same server over TCP through RawPlayer. RawPlayer sends one
 * JSON request a line and blocks until the reply with its id arrives. Each Say is therefore
 * accepted by the server before the test goes on, while the client under test gets the line
 * asynchronously and is polled with RunUntil. PreviewShown, SwipeToKingdom and OpenKingdomChatRow
 * chain a player's steps: wait for a room, swipe to the kingdom room, then open the window and its
 * kingdom tab.
 */
using System;
using System.IO;
using System.Linq;
using System.Net.Sockets;
using System.Text;
using System.Text.Json.Nodes;
using I2.Loc;
using UnityEngine;
using Xunit;

// A second player on the same server: a plain TCP client speaking the protocol (one JSON object a line).
sealed class RawPlayer : IDisposable
{
	readonly TcpClient m_Client;
	readonly StreamReader m_Reader;
	/// <summary>
	/// Holds the last request id; each Ask takes the next one so its reply can be matched.
	/// </summary>
	int m_Id;

	// Logs in with the e-mail (password "secret"), or as a new player when none is given.
	public RawPlayer(GameSession session, string email = null)
	{
		// Connects over loopback to the session's own server port and logs in at once, so every
		// later Ask runs as that player; the login's reply code is not checked.
		m_Client = new TcpClient("127.0.0.1", session.Server.Port);
		m_Reader = new StreamReader(m_Client.GetStream());
		// A fresh random device id makes a new player each time; "N" formats the GUID as 32 hex
		// digits without dashes.
		Ask("login", email == null ? new JsonObject { ["deviceId"] = Guid.NewGuid().ToString("N") } : new JsonObject { ["email"] = email, ["password"] = "secret" });
	}

	// Sends a request and answers the reply's code (pushes that come first are skipped).
	public int Ask(string route, JsonObject data)
	{
		int id = ++m_Id;
		// Example: the third call sends {"id":3,"route":...,"data":...} followed by a newline.
		byte[] line = Encoding.UTF8.GetBytes(new JsonObject { ["id"] = id, ["route"] = route, ["data"] = data }.ToJsonString() + "\n");
		m_Client.GetStream().Write(line, 0, line.Length);
		// Lines without an id, or with another id, are dropped. ReadLine blocks, so the test waits
		// here until the matching reply arrives. At end of stream ReadLine returns null and Parse
		// throws, failing the test.
		while (true)
		{
			JsonNode reply = JsonNode.Parse(m_Reader.ReadLine());
			if (reply["id"] != null && (int)reply["id"] == id) return (int)reply["code"];
		}
	}

	public void Say(string channel, string body)
	{
		// Joins the channel first without checking that code, then requires 200 for the message
		// itself.
		Ask("joinChannel", new JsonObject { ["channel"] = channel });
		Assert.Equal(200, Ask("sendChatMessage", new JsonObject { ["channel"] = channel, ["body"] = body }));
	}

	public void Dispose() { m_Client.Close(); }
}

public class ChatTests
{
	// Morgana joins Arthur's alliance, RT.
	static void MorganaInRT(JsonObject world) { world["players"][1]["allianceId"] = 1; }

	static UIChat Chat { get { return GameManager.Instance.uiScripts.uiChat; } }

	/// <summary>
	/// The table's transform, whose children are the message rows.
	/// </summary>
	static Transform Rows(UITable table) { return table.transform; }

	// A tap on an object the test holds (UnityPlayer.Tap finds it by path).
	static void Tap(Component target) { target.gameObject.SendMessage("OnClick", SendMessageOptions.DontRequireReceiver); }

	// Waits until the preview shows its first room, as the player sees it before touching it.
	static void PreviewShown(GameSession s)
	{
		// Accepts either room so the helper serves Arthur, whose preview opens on the alliance
		// room, as well as sessions that wait on the language room.
		s.RunUntil(() => Game.Instance != null && (Game.Instance.IsAllianceChatJoined || Game.Instance.IsLanguageChatJoined), 20);
		s.Run(0.5f);
	}

	// Swipes the preview to the kingdom room.
	static void SwipeToKingdom(GameSession s)
	{
		PreviewShown(s);
		// Centering the scroll view on the kingdom holder acts as the swipe, and the wait checks
		// that the kingdom room was joined because of it.
		s.Manager.uiScripts.uiChatPreview.viewHolder.CenterOn(s.Manager.uiScripts.uiChatPreview.kingdomChatHolder.transform);
		s.RunUntil(() => Game.Instance.IsKingdomChatJoined);
	}

	// Opens the chat window from the preview and its kingdom tab, and waits for the line with the body.
	internal static UIChatMessage OpenKingdomChatRow(GameSession s, string body)
	{
		// Opens the window from the preview only when it is not already current, so a call on an
		// open window just switches tabs.
		if (UIWindow.current != s.Manager.uiWindows.chat)
		{
			PreviewShown(s);
			UnityPlayer.Tap("chatPreview");
		}
		UnityPlayer.Tap("chat/kingdomChatToggle");
		s.RunUntil(() => Rows(Chat.chatEntry.kingdomChatTable).Cast<Transform>().Any(r => r.GetComponent<UIChatMessage>().body.text == body));
		// Returns the last row, which is the matched line unless something newer arrived
		// meanwhile.
		return Rows(Chat.chatEntry.kingdomChatTable).Cast<Transform>().Last().GetComponent<UIChatMessage>();
	}

	[Fact]
	public void PreviewShowsOtherPlayersLinesOfTheActiveRoomAndCountsUnreadAllianceLines()
	{
		using (var s = GameSession.As("device-arthur", MorganaInRT))
		using (var morgana = new RawPlayer(s, "morgana@example.com"))
		{
			UIChatPreview preview = s.Manager.uiScripts.uiChatPreview;
			PreviewShown(s);
			// Arthur's preview opens on the alliance room.
			Assert.Equal(ScriptLocalization.AllianceUppercase, preview.chatroomName.text);

			SwipeToKingdom(s);
			Assert.Equal("kingdomChannel", Game.Instance.ActiveChannelName);
			Assert.True(Chat.kingdomChatToggle.value);
			morgana.Say("kingdomChannel", "Hello kingdom");
			morgana.Say("alliance_1", "Alliance news");

			// With the kingdom room active, Morgana's kingdom line reaches the kingdom preview.
			// Her alliance line only raises the unread count to 1, shows (1) on the alliance tab
			// and lands in the alliance history.
			s.RunUntil(() => Chat.unreadMessages == 1);
			Assert.EndsWith("[F6CB51]<RT>Morgana:[-] Hello kingdom", preview.kingdomTextDisplay.GetComponent<UILabel>().text);
			Assert.DoesNotContain("Alliance news", preview.allianceTextDisplay.GetComponent<UILabel>().text);
			Assert.Equal(ScriptLocalization.Alliance + " (1)", Chat.allianceTabLabel.text);
			Assert.Equal("Alliance news", Game.Instance.AllianceChatHistory.Last().Body);
		}
	}

	[Fact]
	public void AllianceTabShowsTheAllianceRoomAndClearsItsUnreadCount()
	{
		using (var s = GameSession.As("device-arthur", MorganaInRT))
		using (var morgana = new RawPlayer(s, "morgana@example.com"))
		{
			// "Before" arrives while the alliance room is active, so only "Unread", said after the
			// swipe, counts as unread.
			morgana.Say("alliance_1", "Before");
			SwipeToKingdom(s);
			morgana.Say("alliance_1", "Unread");
			s.RunUntil(() => Chat.unreadMessages == 1);
			UnityPlayer.Tap("chatPreview");
			UnityPlayer.Tap("chat/allianceChatToggle");
			// Opening the alliance tab shows both earlier lines and resets the count and the tab
			// label; a later line is appended live, in order.
			s.RunUntil(() => Rows(Chat.chatEntry.allianceChatTable).childCount == 2);
			Assert.Equal("0 " + ScriptLocalization.Alliance, Chat.unreadMessages + " " + Chat.allianceTabLabel.text);
			morgana.Say("alliance_1", "Live");
			s.RunUntil(() => Rows(Chat.chatEntry.allianceChatTable).childCount == 3);
			Assert.Equal("Before Unread Live", string.Join(" ", Rows(Chat.chatEntry.allianceChatTable).Cast<Transform>().Select(r => r.GetComponent<UIChatMessage>().body.text)));
		}
	}

	[Fact]
	public void EachRoomKeepsItsOwnHistoryCappedAtTheLastLines()
	{
		using (var s = GameSession.As("device-arthur", MorganaInRT))
		using (var morgana = new RawPlayer(s, "morgana@example.com"))
		{
			SwipeToKingdom(s);
			for (int i = 1; i <= 25; i++) morgana.Say("kingdomChannel", "line " + i);
			morgana.Say("alliance_1", "alliance line");

			s.RunUntil(() => Game.Instance.AllianceChatHistory.Count == 1);
			Assert.Equal(Enumerable.Range(7, 19).Select(i => "line " + i), Game.Instance.KingdomChatHistory.Select(m => m.Body));
			Assert.Equal("alliance line", Game.Instance.AllianceChatHistory[0].Body);
			Assert.Empty(Game.Instance.LanguageChatHistory);
		}
	}

	[Fact]
	public void KingdomAndLanguageChatJoinOnceAndReplayTheHistory()
	{
		// Morgana (players index 1) gets VIP level 3, which her rows must show.
		using (var s = new GameSession(w => w["players"][1]["vipLevel"] = 3, false))
		using (var morgana = new RawPlayer(s, "morgana@example.com"))
		{
			// Said before the player comes in: the rooms' history.
			morgana.Say("English", "Bonjour");
			morgana.Say("kingdomChannel", "Hello kingdom");
			PreviewShown(s);
			UnityPlayer.Tap("chatPreview");
			// The window opens on the language room. Its first row carries Morgana's tagged name,
			// the body, the local time, avatar 2 and VIP level 3, and no title.
			s.RunUntil(() => Rows(Chat.chatEntry.languageChatTable).childCount > 0);
			UIChatMessage row = Rows(Chat.chatEntry.languageChatTable).GetChild(0).GetComponent<UIChatMessage>();
			Assert.Equal("<FAY>Morgana", row.sender.text);
			Assert.Equal("Bonjour", row.body.text);
			Assert.Equal(Utils.FormatTimeToLocalFromString(Game.Instance.LanguageChatHistory[0].Timestamp), row.date.text);
			Assert.Equal("avatar_2", row.avatar.spriteName);
			Assert.True(row.vipDecorator.gameObject.activeSelf);
			Assert.Equal("3", row.VipLabel.text);
			Assert.False(row.titleLabel.gameObject.activeSelf);
			// The tooltip puts the room's language in place of {LANGUAGE}.
			Assert.Equal(ScriptLocalization.ChatLanguageTabTooltip.Replace("{LANGUAGE}", "English"), Chat.languageChatInfo.text);

			Assert.Equal("Hello kingdom", OpenKingdomChatRow(s, "Hello kingdom").body.text);
			// Switching to the kingdom tab clears the language table.
			Assert.Equal(0, Rows(Chat.chatEntry.languageChatTable).childCount);

			// Joined rooms replay their stored history at once, without asking the server.
			UnityPlayer.Tap("chat/languageChatToggle");
			Assert.Equal("Bonjour", Rows(Chat.chatEntry.languageChatTable).GetChild(0).GetComponent<UIChatMessage>().body.text);
			UnityPlayer.Tap("chat/kingdomChatToggle");
			// The kingdom tab again has exactly one row, so replaying the history adds no
			// duplicates.
			Assert.Equal(1, Rows(Chat.chatEntry.kingdomChatTable).childCount);
		}
	}

	[Theory]
	[InlineData(false)]
	[InlineData(true)]
	public void BlockedSendersLinesShowTheBlockedUserLine(bool blocked)
	{
		// When the flag is set, Arthur starts with Morgana (id 2) blocked. Her line then shows as
		// the blocked message in the window and in grey italics in the preview, while her name
		// stays.
		using (var s = GameSession.As("device-arthur", w => { if (blocked) GameSession.Arthur(w)["blockedUsers"] = new JsonArray(2); }))
		using (var morgana = new RawPlayer(s, "morgana@example.com"))
		{
			UIChatPreview preview = s.Manager.uiScripts.uiChatPreview;
			SwipeToKingdom(s);
			morgana.Say("kingdomChannel", "Hello kingdom");

			UIChatMessage row = OpenKingdomChatRow(s, blocked ? ScriptLocalization.BlockedUserMessage : "Hello kingdom");
			Assert.Equal("<FAY>Morgana", row.sender.text);
			Assert.EndsWith(blocked ? "[i][999999]" + ScriptLocalization.BlockedUserMessage + "[-][/i] " : "[F6CB51]<FAY>Morgana:[-] Hello kingdom",
				preview.kingdomTextDisplay.GetComponent<UILabel>().text);
		}
	}

	[Fact]
	public void ChatLineOpensThePlayerMenuThatComposesAMessageToThem()
	{
		using (var s = GameSession.As("device-arthur"))
		using (var morgana = new RawPlayer(s, "morgana@example.com"))
		{
			morgana.Say("kingdomChannel", "Write me");
			// A row's click opens the menu for its sender, with tagged name and avatar; block is
			// offered because she is not blocked.
			Tap(OpenKingdomChatRow(s, "Write me"));

			UIUserMenu menu = s.Manager.uiScripts.uiUserMenu;
			Assert.True(s.Manager.uiWindows.userMenuOverlay.gameObject.activeSelf);
			Assert.Equal("<FAY>Morgana", menu.userNameLabel.text);
			Assert.Equal("avatar_2", menu.userAvatar.spriteName);
			Assert.True(menu.blockUserButton.gameObject.activeSelf);
			Assert.False(menu.unblockUserButton.gameObject.activeSelf);

			menu.ComposeMessage();
			Assert.True(s.Manager.uiWindows.mail.gameObject.activeSelf);
			// The compose destination uses the bare name, without the alliance tag.
			Assert.Equal("Morgana", s.Manager.uiScripts.uiCompose.destinationLabel.text);
		}
	}

	// A player without an alliance may join an open alliance and apply to one that takes applications.
	[Theory]
	[InlineData("arthur@example.com", "joinAllianceButton")]
	[InlineData("morgana@example.com", "applyToAllianceButton")]
	public void PlayerMenuOffersWhatTheSendersAllianceAllows(string sender, string button)
	{
		// A new player with no alliance sees one line from Arthur or Morgana, and exactly the
		// expected one of the three alliance buttons must be both visible and enabled.
		using (var s = new GameSession())
		using (var other = new RawPlayer(s, sender))
		{
			other.Say("kingdomChannel", "Join us");
			Tap(OpenKingdomChatRow(s, "Join us"));
			UIUserMenu menu = s.Manager.uiScripts.uiUserMenu;
			var buttons = new[] { menu.joinAllianceButton, menu.applyToAllianceButton, menu.inviteInAllianceButton };
			Assert.Equal(new[] { button }, buttons.Where(b => b.gameObject.activeSelf && b.isEnabled).Select(b => b.name));

			// s.Me is the player's server record, polled for the alliance change after the join.
			var player = s.Me;
			if (button == "joinAllianceButton")
			{
				Tap(menu.joinAllianceButton);
				s.RunUntil(() => (int)player["allianceId"] == 1);
			}
			else
			{
				Tap(menu.applyToAllianceButton);
				// An application shows up in FAY's (alliance 2) applications list on the server.
				s.RunUntil(() => s.Server.Alliance(2)["applications"].AsArray().Any(id => (int)id == Game.Instance.User.Id));
			}
		}
	}

	[Fact]
	public void BlockingHidesTheirLinesAndUnblockingRefreshesTheMenu()
	{
		using (var s = GameSession.As("device-arthur", MorganaInRT))
		using (var morgana = new RawPlayer(s, "morgana@example.com"))
		{
			UIUserMenu menu = s.Manager.uiScripts.uiUserMenu;
			UIGeneralModalWithConfirmation confirm = s.Manager.uiModals.generalModalWithConfirmation;
			morgana.Say("kingdomChannel", "Hello");
			Tap(OpenKingdomChatRow(s, "Hello"));
			// A member of one's own alliance is offered no invite.
			Assert.False(menu.inviteInAllianceButton.gameObject.activeSelf);

			// Blocking asks for confirmation. Once the server agrees, a notification names Morgana
			// with her <RT> tag, the menu closes and the server's list holds only her id 2.
			Tap(menu.blockUserButton);
			Assert.Equal(ScriptLocalization.BlockUser, confirm.headerLabel.text);
			Tap(confirm.okButton);
			s.RunUntil(() => s.Manager.CheckIfUserIsBlocked(2));
			Assert.Equal(ScriptLocalization.BlockedUserNotificationTitle, UINotification.Instance.titleLabel.text);
			Assert.Equal(ScriptLocalization.BlockedUserNotificationMessage.Replace("{PLAYER_NAME}", "<RT>Morgana"), UINotification.Instance.textLabel.text);
			Assert.False(s.Manager.uiWindows.userMenuOverlay.gameObject.activeSelf);
			Assert.Equal(new[] { 2 }, s.Server.Player(1)["blockedUsers"].AsArray().Select(id => (int)id));
			// Her next line appears as the second row, with the blocked message in place of the
			// body.
			morgana.Say("kingdomChannel", "Still here");
			s.RunUntil(() => Rows(Chat.chatEntry.kingdomChatTable).childCount == 2);
			Assert.Equal(ScriptLocalization.BlockedUserMessage, Rows(Chat.chatEntry.kingdomChatTable).GetChild(1).GetComponent<UIChatMessage>().body.text);

			// Tapping that row reopens the menu with unblock offered; unblocking swaps the buttons
			// back and empties the server list.
			Tap(Rows(Chat.chatEntry.kingdomChatTable).GetChild(1));
			Assert.True(menu.unblockUserButton.gameObject.activeSelf);
			Tap(menu.unblockUserButton);
			Tap(confirm.okButton);
			s.RunUntil(() => !s.Manager.CheckIfUserIsBlocked(2));
			Assert.True(menu.blockUserButton.gameObject.activeSelf);
			Assert.False(menu.unblockUserButton.gameObject.activeSelf);
			Assert.Empty(s.Server.Player(1)["blockedUsers"].AsArray());
		}
	}

	[Fact]
	public void AFailedBlockShowsItsError()
	{
		using (var s = GameSession.As("device-arthur"))
		{
			// Blocking id 999 fails on the server. The error names the player by the given name,
			// Ghost, and the client's block list stays without 999.
			s.Manager.BlockUser("", "Ghost", 999);
			Tap(s.Manager.uiModals.generalModalWithConfirmation.okButton);
			s.RunUntil(() => UINotification.Instance.titleLabel.text == "Ooops");
			Assert.Equal("We encountered a problem while blocking Ghost", UINotification.Instance.textLabel.text);
			Assert.False(s.Manager.CheckIfUserIsBlocked(999));
		}
	}
}
