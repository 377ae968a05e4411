/*
 * Drives the Facebook, Google Play and e-mail account flows through the game's UI and checks what
 * each leaves behind: the modal view shown, the notice text, the AccountManager sign-in flags, the
 * active player's name and the ids on the player's record. Each test opens a GameSession in a
 * using block. Some pass a callback that edits the world's player data (w) or PlayerPrefs. Each
 * test then alternates UI actions with RunUntil or WaitNotice, which wait until the expected state
 * appears. OpenFacebook and ConnectGooglePlay hold the tap sequences shared by the linking tests.
 */
using System;
using System.Collections.Generic;
using System.Text.Json.Nodes;
using Facebook.Unity;
using I2.Loc;
using SimpleJson;
using UnityEngine;
using Xunit;

// Facebook, Google Play and e-mail accounts against the server stand-in and the sign-in stand-ins (FB signs in
// FB.LocalUserId; Social's local user is "local-player"). Arthur (device-arthur) is a second player of the world.
public class AccountTests
{
	/// <summary>
	/// activeSelf reads only the object's own flag, so a view counts as shown even while a parent
	/// is inactive.
	/// </summary>
	static bool Shown(GameObject go) { return go.activeSelf; }

	/// <summary>
	/// Asserting the intro view before pressing its button means any later wait by the caller is
	/// about the login result, not about the modal opening.
	/// </summary>
	static UIFacebookModal OpenFacebook(GameSession s)
	{
		UnityPlayer.Tap("cityViewTopMenu/moreButton");
		s.Manager.uiScripts.uiMoreWindows.windows.connectivity.GetComponent<UIConnectivityOptions>().ConnectFacebook();
		UIFacebookModal modal = s.Manager.uiModals.facebookModal;
		Assert.True(Shown(modal.views.introView));
		modal.IntroButtonOnClick();
		return modal;
	}

	/// <summary>
	/// With the default world, linking goes straight to success: the notice, the success view, the
	/// flag, and the Facebook id on the record returned by s.Me.
	/// </summary>
	[Fact]
	public void LinkingFacebookShowsTheSuccessView()
	{
		using (var s = new GameSession())
		{
			UIFacebookModal modal = OpenFacebook(s);
			s.WaitNotice(ScriptLocalization.FacebookConnectedSuccesfulInfo1);
			Assert.True(Shown(modal.views.succesfulConnectView));
			Assert.True(AccountManager.IsFbAuthentificated);
			Assert.Equal(FB.LocalUserId, (string)s.Me["facebookId"]);

			// After an e-mail log-out, the device's new player can connect Facebook (it plays as Player4).
			s.Manager.uiWindows.signInOverlay.GetComponent<UIAccountOverlay>().LogOut();
			s.RunUntil(() => Game.Instance.User.Name == "Player4" && !GameManager.isInitialising);
			modal = OpenFacebook(s);
			// The Facebook id now sits on Player3's record, so the new player gets the select view
			// instead of success.
			s.RunUntil(() => Shown(modal.views.selectAccountView));
		}
	}

	// The Facebook user already plays as Arthur: the select view compares both; the choice keeps this player or
	// reloads the game as Arthur.
	[Theory]
	[InlineData("mobile", "Player3")]
	[InlineData("facebook", "Arthur")]
	public void FacebookUserWithAnotherAccountChoosesWhichToKeep(string choice, string playerAfter)
	{
		// Giving Arthur the Facebook user's id is what turns the link into a choice between two
		// accounts.
		using (var s = new GameSession(w => GameSession.Arthur(w)["facebookId"] = FB.LocalUserId))
		{
			UIFacebookModal modal = OpenFacebook(s);
			s.RunUntil(() => Shown(modal.views.selectAccountView));
			FBSelectAccountView select = modal.fbSelectAccountView;
			// The mobile side is Player3 with power 100; the Facebook side is Arthur with power
			// 5,200 in Avalon, which shows the power is formatted with thousands separators.
			Assert.Equal(new[] { "Player3", "Arthur", "100", "5,200", "Avalon" },
				new[] { select.mobileUsername.text, select.facebookName.text, select.mobilePower.text, select.facebookPower.text, select.facebookKingdom.text });
			if (choice == "mobile") modal.SelectMobileAccountOnClick(); else modal.SelectFacebookAccountOnClick();
			// The confirm view names the player who will remain: Player3 for "mobile" and Arthur
			// for "facebook".
			Assert.Equal(playerAfter, modal.fbConfirmView.sourceName.text);
			modal.ConfirmOnClick();
			s.WaitNotice(ScriptLocalization.FacebookConnectedSuccesfulInfo1);
			// Waiting for both the name and the end of initialising covers the "facebook" row,
			// where the game reloads as Arthur before the name changes.
			s.RunUntil(() => Game.Instance.User.Name == playerAfter && !GameManager.isInitialising);
			Assert.Equal(FB.LocalUserId, (string)s.Me["facebookId"]);
			Assert.True(AccountManager.IsFbAuthentificated);
		}
	}

	[Fact]
	public void RefusedFacebookLinkShowsTheFailedViewAndLogsOut()
	{
		// Presetting another id on the new player's record makes the link fail, so the test
		// expects the failed notice and view and a Facebook log-out.
		using (var s = new GameSession(w => w["newPlayer"]["facebookId"] = "another-user"))
		{
			UIFacebookModal modal = OpenFacebook(s);
			s.WaitNotice(ScriptLocalization.FacebookFailToConnectfulInfo1);
			Assert.True(Shown(modal.views.failedConnectView));
			Assert.False(FB.IsLoggedIn);
		}
	}

	[Fact]
	public void ClosingWhileTheLoginIsPendingCancels()
	{
		using (var s = new GameSession())
		{
			UIFacebookModal modal = OpenFacebook(s);
			// Closing only after Pending is reached makes the close land while the login is still
			// running.
			s.RunUntil(() => modal.connectionFacebookStatus == FacebookConnectionStatus.Pending);
			modal.ClosePanel();
			Assert.Equal(FacebookConnectionStatus.Cancel, modal.connectionFacebookStatus);
			// The notice is checked without waiting, so ClosePanel itself must set the text.
			Assert.Equal(ScriptLocalization.FacebookFailToConnectfulInfo1, UINotification.Instance.textLabel.text);
			Assert.False(FB.IsLoggedIn || AccountManager.IsFbAuthentificated);
		}
	}

	[Fact]
	public void DisconnectingFacebookResetsTheFlagAndTheReferrerIsSaved()
	{
		// Starting as Arthur, whose record already carries the Facebook id, means Facebook counts
		// as linked at start and the disconnect button is visible.
		using (var s = GameSession.As("device-arthur", w => GameSession.Arthur(w)["facebookId"] = FB.LocalUserId))
		{
			UIConnectivityOptions options = s.Manager.uiScripts.uiMoreWindows.windows.connectivity.GetComponent<UIConnectivityOptions>();
			UnityPlayer.Tap("cityViewTopMenu/moreButton");
			Assert.True(AccountManager.IsFbAuthentificated && options.facebookDisconnectButton.activeSelf);
			options.DisconnectFacebook();
			s.WaitNotice("You have successfully disconnected your Facebook account");
			Assert.False(AccountManager.IsFbAuthentificated || options.facebookDisconnectButton.activeSelf);
			Assert.True(options.facebookConnectButton.activeSelf);
			// Disconnecting leaves the key on the server record holding an empty string rather
			// than removing it.
			Assert.Equal("", (string)s.Server.Player(1)["facebookId"]);

			s.Manager.SaveReferrer(JSON.Parse("{\"referrer\":\"friend\"}"));
			// The referrer is saved asynchronously, so the test waits for fbReferrer to appear; it
			// is stored as the parsed object, so "referrer" is read inside it.
			s.RunUntil(() => s.Server.Player(1)["fbReferrer"] != null);
			Assert.Equal("friend", (string)s.Server.Player(1)["fbReferrer"]["referrer"]);
		}
	}

	// The sign-in at start runs when PlayerPrefs says Google Play was connected and not signed out since.
	[Theory]
	[InlineData(true, false, true)]
	[InlineData(true, true, false)]
	[InlineData(false, false, false)]
	public void GooglePlaySignsInAtStartAndUnlocksAchievementsOnce(bool connected, bool signedOut, bool signsIn)
	{
		using (var s = GameSession.As("device-arthur", w =>
		{
			if (connected) PlayerPrefs.SetString("googlePlayConnected", "true");
			if (signedOut) PlayerPrefs.SetString("signOutGooglePlayConnect", "true");
		}))
		{
			var achievements = new[] { "ACHIEVEMENT_ID_HERO_LEVEL_3", "ACHIEVEMENT_ID_POWER_1000", "ACHIEVEMENT_ID_QUEST_31" };
			// When signing in, the wait ends after all three achievements are reported; for the
			// other rows the count is expected to stay at zero.
			s.RunUntil(() => Social.unlockedAchievements.Count == (signsIn ? 3 : 0));
			Assert.Equal(signsIn, Social.localUser.authenticated);
			// Comparing against a SortedSet makes the report order irrelevant; the expected array
			// is already in ordinal order (HERO, POWER, QUEST).
			Assert.Equal(signsIn ? achievements : new string[0], new SortedSet<string>(Social.unlockedAchievements));
			// After clearing, a new check must report nothing, so a repeat report would show up as
			// a re-added id. In the rows without sign-in this holds anyway, because ReportProgress
			// records nothing for an unauthenticated user.
			Social.unlockedAchievements.Clear();
			s.Manager.CheckCompletedAchievments();
			s.Run(1);
			Assert.Empty(Social.unlockedAchievements);
		}
	}

	/// <summary>
	/// Reads the modal from GameManager.Instance, so it needs no session argument.
	/// </summary>
	static UIGooglePlayModal ConnectGooglePlay()
	{
		UnityPlayer.Tap("cityViewTopMenu/moreButton");
		UnityPlayer.Tap("connectivity/googlePlayConnectButton");
		UnityPlayer.Tap("GooglePlayModal/container/introView/Connect Button");
		return GameManager.Instance.uiModals.GooglePlayModal;
	}

	// A new device signs in to Google Play from the options and links its game; the options then offer disconnect.
	[Fact]
	public void ConnectingGooglePlayLinksThisGame()
	{
		using (var s = new GameSession())
		{
			UIGooglePlayModal modal = ConnectGooglePlay();
			s.WaitNotice(ScriptLocalization.ConnectedSuccesfulInfo1);
			Assert.False(modal.gameObject.activeSelf);
			// googlePlayConnected is the same key the start-up sign-in test seeds to trigger
			// sign-in.
			Assert.True(AccountManager.IsGPAuthentificated && PlayerPrefs.HasKey("googlePlayConnected"));
			Assert.True(s.Manager.uiScripts.uiMoreWindows.windows.connectivity.GetComponent<UIConnectivityOptions>().googlePlayDisconnectButton.activeSelf);
			// "local-player" is the id Social's local user reports once authenticated.
			Assert.Equal("local-player", (string)s.Me["googlePlayId"]);
		}
	}

	// Arthur's Google Play id: the modal shows both games; keeping this one (confirm) or switching to Arthur's (lose
	// this one) links it; disconnecting resets the flag and signs out.
	[Theory]
	[InlineData("Mobile Button", "confirmView", "Player3")]
	[InlineData("Google Play Button", "loseAccountView", "Arthur")]
	public void GooglePlayLinkChoosesTheAccountAndDisconnects(string choice, string confirm, string playerAfter)
	{
		// Arthur's record gets the id the signed-in user will have, so the modal offers a choice
		// instead of linking directly.
		using (var s = new GameSession(w => GameSession.Arthur(w)["googlePlayId"] = "local-player"))
		{
			UIGooglePlayModal modal = ConnectGooglePlay();
			s.RunUntil(() => Shown(modal.views.selectAccountView));
			Assert.Equal(new[] { "Player3", "Arthur", "5,200" }, new[] { modal.gpSelectAccountView.mobileUsername.text, modal.gpSelectAccountView.googleplayName.text, modal.gpSelectAccountView.googleplayPower.text });
			// Each row pairs a choice with the view that follows it: "Mobile Button" leads to
			// confirmView, "Google Play Button" to loseAccountView.
			UnityPlayer.Tap("selectAccountView/" + choice);
			UnityPlayer.Tap(confirm + "/Confirm Button");
			s.WaitNotice(ScriptLocalization.ConnectedSuccesfulInfo1);
			// Switching to Arthur reloads the game, so the name is checked only after initialising
			// ends.
			s.RunUntil(() => !GameManager.isInitialising);
			Assert.Equal(playerAfter, Game.Instance.User.Name);
			Assert.True(AccountManager.IsGPAuthentificated);

			UnityPlayer.Tap("cityViewTopMenu/moreButton");
			UnityPlayer.Tap("connectivity/googlePlayDisconnectButton");
			s.WaitNotice("You have successfully disconnected your Goole Play account");
			Assert.False(AccountManager.IsGPAuthentificated || s.Manager.isSocialAuthenticated);
			// The sign-out key written here is the one that blocks sign-in at the next start.
			Assert.True(PlayerPrefs.HasKey("signOutGooglePlayConnect"));
			// s.Me is now the record of whichever player remained, Arthur in the second row.
			Assert.Equal("", (string)s.Me["googlePlayId"]);
		}
	}

	[Fact]
	public void EmailAccountLogsOutBackInAndRecoversItsPassword()
	{
		using (var s = new GameSession())
		{
			UIAccountOverlay overlay = s.Manager.uiWindows.signInOverlay.GetComponent<UIAccountOverlay>();
			overlay.OpenView(overlay.newAccount);
			overlay.emailInput.value = "arthur@example.com";
			overlay.passwordInput.value = "pw";
			overlay.CreateAccount();
			// The server's reason follows the localized prefix after ": ".
			s.WaitNotice(ScriptLocalization.AccountCreatedFailed + ": Email already exists");
			// The retry reuses the password "pw", which the later sign-in depends on.
			overlay.emailInput.value = "me@example.com";
			overlay.CreateAccount();
			s.WaitNotice(ScriptLocalization.AccountCreatedSuccessfuly);

			overlay.LogOut();
			// Logging out leaves the device on a fresh player, Player4.
			s.RunUntil(() => Game.Instance.User.Name == "Player4" && !GameManager.isInitialising);
			overlay.passwordInput.value = "wrong";
			overlay.SignIn();
			s.WaitNotice(ScriptLocalization.AccountSignInFailed + ": Wrong email or password");
			// A failed sign-in keeps the current player.
			Assert.Equal("Player4", Game.Instance.User.Name);
			overlay.passwordInput.value = "pw";
			overlay.SignIn();
			// The correct password loads Player3, the player the account was created on.
			s.RunUntil(() => Game.Instance.User.Name == "Player3" && !GameManager.isInitialising);
			// The device stays signed in to the account at the next start.
			s.Manager.InitGame();
			s.RunUntil(() => !GameManager.isInitialising);
			Assert.Equal("Player3", Game.Instance.User.Name);
			// The first request uses the address still in the input, which belongs to the created
			// account, so it succeeds; the unknown address then fails.
			overlay.SendForgotPassword();
			s.WaitNotice(ScriptLocalization.ForgotPasswordSuccesful);
			overlay.emailInput.value = "nobody@example.com";
			overlay.SendForgotPassword();
			s.WaitNotice(ScriptLocalization.ForgotPasswordFailed);
		}
	}
}
