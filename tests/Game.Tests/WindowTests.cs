using System.Linq;
using System.Text.Json.Nodes;
using I2.Loc;
using UnityEngine;
using Xunit;

public class WindowTests
{
	// A window shown over another hides it (or keeps it under, for an overlay); GoBack shows the one before again;
	// ShowClean closes every window of the stack.
	[Theory]
	[InlineData(true)]
	[InlineData(false)]
	public void WindowsStackAndGoBackShowsTheOneBefore(bool hidePrevious)
	{
		using (var session = new GameSession())
		{
			UIWindows windows = session.Manager.uiWindows;
			UIWindow.ShowClean(windows.maintenance);
			UIWindow.Show(windows.messageOverlay, hidePrevious);
			Assert.Same(windows.messageOverlay, UIWindow.current);
			Assert.Equal(!hidePrevious, windows.maintenance.gameObject.activeSelf);

			UIWindow.GoBack();
			Assert.Same(windows.maintenance, UIWindow.current);
			Assert.True(windows.maintenance.gameObject.activeSelf);
			Assert.False(windows.messageOverlay.gameObject.activeSelf);

			UIWindow.Show(windows.messageOverlay, hidePrevious);
			UIWindow.ShowClean();
			Assert.Null(UIWindow.current);
			Assert.False(windows.maintenance.gameObject.activeSelf || windows.messageOverlay.gameObject.activeSelf);
			UIWindow.GoBack();
			Assert.False(windows.maintenance.gameObject.activeSelf);
		}
	}

	// A player never in an alliance gets the join window with the join promo modal over it; ShowClean closes both.
	[Fact]
	public void TheJoinPromoModalShowsOverTheJoinAllianceWindow()
	{
		using (var session = new GameSession())
		{
			GameManager manager = session.Manager;
			manager.LaunchJoinAllianceOrAllianceWindow();
			session.RunUntil(() => UIWindow.current == manager.uiWindows.joinAlliance);
			Assert.True(manager.uiWindows.joinAlliance.gameObject.activeSelf);
			Assert.True(manager.uiModals.joinAlliancePromo.gameObject.activeSelf);
			Assert.True(manager.uiModals.modalOverlay.gameObject.activeSelf);

			UIWindow.ShowClean();
			Assert.False(manager.uiWindows.joinAlliance.gameObject.activeSelf);
			Assert.False(manager.uiModals.joinAlliancePromo.gameObject.activeSelf);
			Assert.False(manager.uiModals.modalOverlay.gameObject.activeSelf);
		}
	}

	static GameSession WithTimer(string kind, int seconds)
	{
		return new GameSession(world => world["newPlayer"]["timers"] = new JsonObject
		{
			[kind] = new JsonObject { ["ends"] = GameServer.Now + seconds, ["real_time"] = seconds, ["type"] = 1, ["level"] = 1 }
		});
	}

	static UIQueueTimer[] Rows(GameManager manager)
	{
		return manager.uiComponents.queueDisplay.GetComponentsInChildren<UIQueueTimer>();
	}

	// A running task's row counts its time down in the queue and leaves it at the end.
	[Fact]
	public void ATimerCountsDownInTheQueueToItsEnd()
	{
		using (var session = WithTimer("train", 20))
		{
			UIQueueTimer row = Rows(session.Manager).Single();
			session.Run(1);
			Assert.Equal(ScriptLocalization.TrainingInProgress, row.timerNameLabel.text);
			Assert.Equal("train_icon", row.iconSprite.spriteName);
			string before = row.progressBarLabel.text;
			float done = row.progressBar.value;

			session.Run(5);
			Assert.NotEqual(before, row.progressBarLabel.text);
			Assert.True(row.progressBar.value > done);

			session.RunUntil(() => Rows(session.Manager).Length == 0, 20);
			Assert.True(Game.Instance.TrainTimer.TimeLeft <= 0);
		}
	}

	// A row told to show no timer clears the quest timer it showed from the game.
	[Fact]
	public void ARowSetToNoTimerClearsItsQuestTimer()
	{
		using (var session = new GameSession())
		{
			Game.Instance.DailyQuestTimer = new DailyQuestTimer(SimpleJson.JSON.Parse("{\"time_left\":60,\"real_time\":60}"));
			session.Manager.uiScripts.uiQueue.DisplayTimer(Game.Instance.DailyQuestTimer);
			Rows(session.Manager).Single().DisplayTimer(null);
			Assert.Null(Game.Instance.DailyQuestTimer);
		}
	}

	// Asking for help outside an alliance is refused: the notification tells so, then hides.
	[Fact]
	public void ARefusedHelpRequestShowsTheNotificationsTexts()
	{
		using (var session = WithTimer("research", 600))
		{
			Rows(session.Manager).Single().RequestHelp();
			session.RunUntil(() => UINotification.Instance.gameObject.activeSelf);
			UINotification notification = UINotification.Instance;
			Assert.Equal(ScriptLocalization.ActionNotCompleted, notification.titleLabel.text);
			Assert.Equal(ScriptLocalization.PleaseTryAgainLater, notification.textLabel.text);
			Assert.Equal("error_icon", notification.iconSprite.spriteName);
			session.Run(notification.displayTime + 0.5f);
			Assert.False(notification.gameObject.activeSelf);
		}
	}
}
