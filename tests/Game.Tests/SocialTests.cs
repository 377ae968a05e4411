/*
 * Checks bookmarks, the unread-mail badge, the message pressure preview, the rank display and gold
 * gifts from friends. The bookmark and mail tests start a session from a seeded new-player record
 * and act through the manager or a second raw player. They then compare the windows with the
 * client's game state and with the server's copy in s.Me. The pressure-popup and rank tests reset
 * the engine loop and build their components by hand, wiring each referenced child before use.
 */
using System;
using System.Linq;
using System.Text.Json.Nodes;
using Facebook.Unity;
using I2.Loc;
using UnityEngine;
using Xunit;

public class SocialTests
{
	/// <summary>
	/// Builds a server bookmark record whose coordinates are 100 plus the slot, e.g. 101 for slot
	/// 1.
	/// </summary>
	static JsonObject Bookmark(int slot, string name) { return new JsonObject { ["slot"] = slot, ["coordinates"] = 100 + slot, ["avatar"] = 1, ["name"] = name }; }

	static GameSession WithBookmarks()
	{
		// Seeds the new player with Home in slot 1 and Mine in slot 2.
		return new GameSession(w => w["newPlayer"]["bookmarks"] = new JsonArray(Bookmark(1, "Home"), Bookmark(2, "Mine")));
	}

	static string[] Rows(GameSession s)
	{
		// Lists the bookmarks grid's rows in child order as each row object's name and its left
		// label joined by a colon, e.g. 1:Home.
		return s.Manager.uiWindows.uiBookmarksWindow.GetComponent<UIBookmarksWindow>().grid.transform.Cast<Transform>()
			.Select(r => r.name + ":" + r.GetComponent<UIDetailRow>().leftValue.text).ToArray();
	}

	[Fact]
	public void BookmarksWindowShowsASavedBookmarkInItsSlotAndDeleteRemovesIt()
	{
		using (var s = WithBookmarks())
		{
			s.Manager.uiScripts.uiKingdomViewTopMenu.OpenBookmarksWindow();
			Assert.Equal(new[] { "1:Home", "2:Mine" }, Rows(s));

			// Saving to slot 1 replaces Home; the wait needs both the window row and the success
			// notification.
			s.Manager.SaveBookmark(4242, 2, "Camelot", 1);
			s.RunUntil(() => Rows(s).Contains("1:Camelot") && UINotification.Instance.textLabel.text == ScriptLocalization.BookmarkSavedSuccess);

			// Deleting slot 2 removes Mine from the window and from the server's record, leaving
			// only Camelot.
			s.Manager.DeleteBookmark(2);
			s.RunUntil(() => Rows(s).Length == 1);
			Assert.Equal(new[] { "1:Camelot" }, Rows(s));
			Assert.Equal(new[] { "Camelot" }, s.Me["bookmarks"].AsArray().Select(b => (string)b["name"]));

			// A save the server does not answer tells of no success.
			UINotification.Instance.textLabel.text = "";
			// With the server stopped the save gets no answer, so after three seconds the
			// notification has not been set to the success text.
			s.Server.Stop();
			s.Manager.SaveBookmark(4243, 2, "Avalon", 2);
			s.Run(3);
			Assert.NotEqual(ScriptLocalization.BookmarkSavedSuccess, UINotification.Instance.textLabel.text);
		}
	}

	// Slot 0 asks the server for a new slot; another slot replaces the bookmark kept there; the open window shows it.
	[Theory]
	[InlineData(0, 3, "Home,Mine,Camelot")]
	[InlineData(2, 2, "Home,Camelot")]
	public void ABookmarkIsKeptInTheSlotTheServerGivesOrReplacesTheAskedOne(int slot, int keptIn, string names)
	{
		using (var s = WithBookmarks())
		{
			s.Manager.uiScripts.uiKingdomViewTopMenu.OpenBookmarksWindow();
			// Slot 0 ends in slot 3, after the seeded 1 and 2, giving Home,Mine,Camelot; slot 2
			// replaces Mine, giving Home,Camelot. The client's list and the server's, both ordered
			// by slot, must agree.
			s.Manager.SaveBookmark(4242, 2, "Camelot", slot);
			s.RunUntil(() => Game.Instance.Bookmarks.Any(b => b.Name == "Camelot"));
			Assert.Contains(keptIn + ":Camelot", Rows(s));
			Assert.Equal(keptIn, Game.Instance.Bookmarks.Single(b => b.Name == "Camelot").Slot);
			Assert.Equal(names, string.Join(",", Game.Instance.Bookmarks.OrderBy(b => b.Slot).Select(b => b.Name)));
			Assert.Equal(names, string.Join(",", s.Me["bookmarks"].AsArray().OrderBy(b => (int)b["slot"]).Select(b => (string)b["name"])));
		}
	}

	[Fact]
	public void UnreadMailBadgeCountsNewMailAndPulsesWhenItRises()
	{
		using (var s = new GameSession(w => w["newPlayer"]["messages"] = new JsonArray(new JsonObject { ["sender"] = "Merlin", ["read"] = false })))
		using (var morgana = new RawPlayer(s, "morgana@example.com"))
		{
			UIUnreadMessages badge = s.Manager.uiComponents.unreadMail.GetComponent<UIUnreadMessages>();
			Assert.Equal("1", badge.unreadMessagesLabel.text);

			// Three seconds let any pulse from the first count settle back to unit scale before
			// new mail arrives.
			s.Run(3);
			Assert.Equal(Vector3.one, badge.transform.localScale);
			// A second player sends this user a message through the server; the badge rises to 2
			// and, 0.3 s later, is scaled away from one.
			morgana.Ask("sendMessage", new JsonObject { ["userId"] = Game.Instance.User.Id, ["body"] = "Hello" });
			s.RunUntil(() => badge.unreadMessagesLabel.text == "2");
			s.Run(0.3f);
			Assert.NotEqual(Vector3.one, badge.transform.localScale);
		}
	}

	// Deeper presses move the preview forward only: hover, fading in, the message shown, then pushed (clicked).
	[Theory]
	[InlineData(false)]
	[InlineData(true)]
	public void PressurePopupPreviewsAPressedMessageAndClicksItWhenPushed(bool systemMessage)
	{
		// The popup is built inactive so its fields are all set before it becomes active.
		EngineLoop.Reset();
		var popupObject = new GameObject("Pressure Popup");
		popupObject.SetActive(false);
		popupObject.AddComponent<UIWidget>();
		var popup = popupObject.AddComponent<PressurePopup>();
		popup.PreviewBg = new GameObject("Preview Bg");
		popup.parentGridMessages = new GameObject("Messages");
		popup.previewMessage = new GameObject("Preview").AddComponent<UIConversationMessage>();
		popup.previewMessage.sender = Label("");
		popup.previewMessage.body = Label("");
		popup.previewMessage.date = Label("");
		GameObject clicked = null;
		popup.clickHandler = item => clicked = item;
		popupObject.SetActive(true);

		var row = new GameObject("Row");
		row.transform.SetParent(popup.parentGridMessages.transform);
		row.AddComponent<UIButton>();
		if (systemMessage)
		{
			var message = row.AddComponent<UISystemMessage>();
			message.sender = Label("Morgana");
			// A system message takes its texts from ActiveMessage, an inbox message from its own
			// labels.
			message.ActiveMessage = new Message("Morgana", "Your march returned", "2026-01-01", 1, 2);
		}
		else
		{
			var message = row.AddComponent<UIInboxMessage>();
			message.sender = Label("Morgana");
			message.body = Label("Your march returned");
			message.date = Label("2026-01-01");
		}

		Assert.False(popupObject.activeSelf);
		// At 0.3 of full force the popup stays hidden with its widget alpha at 0.3. At 0.6 it
		// shows at full alpha with the row's texts copied, and a later 0.1 does not take it back.
		popup.SetForce(0.3f, 1f, row);
		Assert.Equal(0.3f, popupObject.GetComponent<UIWidget>().alpha, 3);
		Assert.False(popupObject.activeSelf);
		popup.SetForce(0.6f, 1f, row);
		popup.SetForce(0.1f, 1f, row);
		Assert.True(popupObject.activeSelf);
		Assert.Equal(1f, popupObject.GetComponent<UIWidget>().alpha);
		Assert.Equal("Morgana", popup.previewMessage.sender.text);
		Assert.Equal("Your march returned", popup.previewMessage.body.text);
		Assert.Equal("2026-01-01", popup.previewMessage.date.text);
		Assert.Null(clicked);

		// Full force hands the row to the click handler and hides the popup.
		popup.SetForce(1f, 1f, row);
		Assert.Same(row, clicked);
		Assert.False(popupObject.activeSelf);
	}

	/// <summary>
	/// A bare label on its own game object, used to fill the message fields.
	/// </summary>
	static UILabel Label(string text)
	{
		var label = new GameObject("Label").AddComponent<UILabel>();
		label.text = text;
		return label;
	}

	[Fact]
	public void RankDisplayChecksTheSelectedRankAndDimsTheOthers()
	{
		EngineLoop.Reset();
		var rank = new GameObject("Rank").AddComponent<UIRankDisplay>();
		rank.check = new GameObject("Check");
		rank.darkOverlay = new GameObject("Dark");
		// Selected shows the check and hides the dark overlay; normal reverses both.
		rank.SetSelected();
		Assert.True(rank.check.activeSelf && !rank.darkOverlay.activeSelf);
		rank.SetNormal();
		Assert.True(!rank.check.activeSelf && rank.darkOverlay.activeSelf);
	}

	[Fact]
	public void GoldFromFriendsShowsTheFriendsNameAndCountsDownToExpiry()
	{
		// Gift 1 expires five seconds from now, gift 2 a minute ago and gift 3 in an hour, all
		// from the same sender.
		DateTime soon = DateTime.UtcNow.AddSeconds(5);
		// Formats a time offset from now as a UTC string in the same form as the expireAt values.
		string At(double seconds) { return DateTime.UtcNow.AddSeconds(seconds).ToString("yyyy-MM-ddTHH:mm:ssZ"); }
		using (var s = new GameSession(w => w["newPlayer"]["fbGoldReceived"] = new JsonArray(
			new JsonObject { ["id"] = 1, ["senderId"] = "20000000000002", ["expireAt"] = soon.ToString("yyyy-MM-ddTHH:mm:ssZ") },
			new JsonObject { ["id"] = 2, ["senderId"] = "20000000000002", ["expireAt"] = At(-60) },
			new JsonObject { ["id"] = 3, ["senderId"] = "20000000000002", ["expireAt"] = At(3600) })))
		{
			// The friend map gives the sender's id a name, and the login lets the collect window
			// put it in each title.
			FB.Friends["20000000000002"] = "Guinevere";
			FB.LogInWithReadPermissions();
			UnityPlayer.Tap("collectGoldButton");
			UICollectGold collect = s.Manager.uiScripts.uiCollectGold;
			UIReceivedGoldListing Gift(int id) { return collect.giftsGrid.transform.Find("gift" + id).GetComponent<UIReceivedGoldListing>(); }
			// Reading starts only once sendingUsers counts three.
			s.RunUntil(() => collect.sendingUsers.Count == 3);

			Assert.Equal(ScriptLocalization.FriendSentGold.Replace("{FRIEND_NAME}", "Guinevere"), Gift(1).title.text);
			// With under ten seconds left, gift 1's countdown starts at 00:00:0; gift 2 is already
			// expired, and collecting stays enabled.
			Assert.StartsWith(ScriptLocalization.ExpiresIn + ": [FAFBAA]00:00:0", Gift(1).expireStatus.text);
			Assert.Equal("[CC0000]EXPIRED[-]", Gift(2).expireStatus.text);
			Assert.True(collect.collectButton.isEnabled);

			// The countdown follows the (server's) clock.
			System.Threading.Thread.Sleep(Math.Max(0, (int)(soon - DateTime.UtcNow).TotalMilliseconds + 1100));
			s.Run(1.5f);
			Assert.Equal("[CC0000]EXPIRED[-]", Gift(1).expireStatus.text);
			// Marking gift 3 collected replaces its countdown text and enables its collect status.
			Gift(3).SetCollected();
			Assert.Equal("[008C00]Gold Collected![-]", Gift(3).expireStatus.text);
			Assert.True(Gift(3).collectStatus.enabled);
		}
	}
}
