// The store, daily rewards, the secret gift and video ads, driven from the start against the server stand-in.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text.Json.Nodes;
using I2.Loc;
using SimpleJson;
using UnityEngine;
using UnityEngine.Advertisements;
using Xunit;

public class StoreTests
{
	static long ItemCount(GameSession s, string itemId) { lock (s.Server.World) return GameServer.Long(s.Server.Obj(s.Me, "items")[itemId]); }

	static bool Logged(GameSession s, string what) { lock (s.Server.World) return s.Server.List(s.Me, "log").Any(l => (string)l["what"] == what); }

	// Logs in, waits for the store's prices and opens the store with the gold button.
	static GameSession OpenStore(Action<JsonObject> world = null)
	{
		var s = new GameSession(world);
		s.RunUntil(() => IAPStoreManager.Instance.ProductsLoadedFromStore);
		UnityPlayer.Tap("uiComponents/mainGoldButton");
		return s;
	}

	static string Row(string productId, string part) { return SceneBuilder.Find("store/products/grid/" + productId + "/" + part)?.GetComponent<UILabel>().text; }

	[Fact]
	public void TheServersPacksAreListedWithTheStorePricesAndTimers()
	{
		using (var s = OpenStore())
		{
			Assert.Equal("500 Gold", Row("gold_pack_1", "leftValue"));
			Assert.Equal(new[] { "6.99", "1.99" }, new[] { Row("gold_pack_1", "rightValues 0"), Row("special_pack_1", "rightValues 0") });
			Assert.Equal("", Row("gold_pack_1", "rightValues 1"));
			Assert.Equal("Builder's Pack", Row("special_pack_1", "leftValue"));
			Assert.StartsWith("23:59:", Row("special_pack_1", "rightValues 1"));
			Assert.Equal("3,000 Gold", Row("subscription_1", "leftValue"));
			var packs = Game.Instance.InAppPurchaseStoreItems.ToDictionary(p => p.ProductId, p => p.Type);
			Assert.Equal(new[] { IAPStoreProduct.PackType.Normal, IAPStoreProduct.PackType.Special, IAPStoreProduct.PackType.Subscription, IAPStoreProduct.PackType.SpecialCustom },
				new[] { packs["gold_pack_1"], packs["special_pack_1"], packs["subscription_1"], packs["promo_winter"] });
			var promo = (IAPStoreProductAssetBundle)Game.Instance.InAppPurchaseStoreItems.Single(p => p.ProductId == "promo_winter");
			Assert.Equal(("promo_winter", "Winter Pack", "Gold for the cold days", 3600), (promo.BundleName, promo.SpecialTitleAssetBundle, promo.SpecialTitleAssetBundleDescription, promo.FakeTimerDuration));
		}
	}

	// Unpaid: "not completed" and the unique offer is listed again; paid (the test's own call): "completed" and the
	// offer leaves the list. A second buy while the store answers is ignored.
	[Theory]
	[InlineData(false)]
	[InlineData(true)]
	public void BuyingAPackShowsTheStoresAnswer(bool paid)
	{
		using (var s = OpenStore())
		{
			if (paid) MobileStore.TestSetNextPurchasePaid();
			UnityPlayer.Tap("store/products/grid/special_pack_1");
			Assert.True(IAPStoreManager.Instance.IsTransactionInProgress);
			UnityPlayer.Tap("store/products/grid/gold_pack_1");
			s.RunUntil(() => !IAPStoreManager.Instance.IsTransactionInProgress);
			s.Run(0.3f);
			Assert.Equal(paid ? ScriptLocalization.PurchaseCompletedSubTitle : ScriptLocalization.PurchaseNotCompletedSubTitle, UINotification.Instance.titleLabel.text);
			Assert.Equal(paid ? ScriptLocalization.PurchaseCompletedMessage : ScriptLocalization.PurchaseNotCompletedAppStoreFault, UINotification.Instance.textLabel.text);
			Assert.Equal(!paid, Row("special_pack_1", "leftValue") != null);
		}
	}

	[Theory]
	[InlineData(1, false)]
	[InlineData(0, true)]
	public void ShortOfGoldTheConfirmationOffersTheStore(int more, bool enough)
	{
		using (var s = new GameSession())
		{
			var modal = s.Manager.uiModals.generalModalWithConfirmation;
			Assert.Equal(enough, s.Manager.CheckIfEnoughGoldAvailable((int)Game.Instance.GoldAmount + more));
			Assert.Equal(!enough, modal.gameObject.activeSelf);
			if (enough) return;
			Assert.Equal(ScriptLocalization.NotEnoughGold, modal.headerLabel.text);
			Assert.Equal("gold_s", modal.okButtonIcon.spriteName);
			UnityPlayer.Tap("generalModalWithConfirmation/okButton");
			Assert.True(s.Manager.uiWindows.store.gameObject.activeInHierarchy);
			Assert.False(modal.gameObject.activeSelf);
		}
	}

	// The launch counter counts this start (the first launch seeds it and activePackId); the pack at activePackId pops
	// up on even launches or always in mode 2, and the id then moves on (round the two bundle packs).
	[Theory]
	[InlineData(0, 0, 0, null, 0)]
	[InlineData(1, 0, 0, "Winter Pack", 1)]
	[InlineData(3, 1, 0, "Summer Pack", 0)]
	[InlineData(0, 0, 2, "Winter Pack", 1)]
	public void ThePromoPackRotatesOverLaunches(int launches, int activePack, int mode, string shown, int nextPack)
	{
		using (var s = new GameSession(world =>
		{
			if (launches > 0)
			{
				PlayerPrefs.SetInt("showAssetBundlePack", launches);
				PlayerPrefs.SetInt("activePackId", activePack);
			}
			world["settings"]["promosDisplayMode"] = mode;
		}))
		{
			s.RunUntil(() => IAPStoreManager.Instance.assetBundlePacks.Count == 2);
			s.Run(0.2f);
			var display = s.Manager.uiWindows.specialPackDisplay;
			Assert.Equal(shown != null, display.gameObject.activeSelf);
			if (shown != null) Assert.Equal(shown, display.GetComponentInChildren<UIStoreIAPProductAssetBundle>().titleLabel.text);
			Assert.Equal(launches + 1, PlayerPrefs.GetInt("showAssetBundlePack"));
			Assert.Equal(nextPack, PlayerPrefs.GetInt("activePackId"));
		}
	}

	// The reward shows at login; each way of collecting gives today's item (doubled by the ad or the like) and marks
	// it collected; a collect with a button animates and closes the modal, the back button closes it at once.
	[Theory]
	[InlineData("twoButtons/Collect Button", 1, true)]
	[InlineData("twoButtons/Video Ad Button", 2, true)]
	[InlineData("Like", 2, true)]
	[InlineData("dailyRewardsModal/Back Button", 1, false)]
	public void TheDailyRewardIsCollected(string button, int amount, bool animated)
	{
		using (var s = new GameSession())
		{
			var modal = s.Manager.uiScripts.uiDailyRewardsModal;
			Assert.True(modal.gameObject.activeInHierarchy);
			long before = ItemCount(s, "2");
			// The like's layout (three buttons) is not shown: the like is claimed when the modal opens after it.
			if (button == "Like")
			{
				modal.LikeDailyReward();
				UIWindow.Hide(s.Manager.uiWindows.dailyRewardsModal);
				s.Manager.ShowDailyRewardModal();
			}
			else
			{
				UnityPlayer.Tap(button);
			}
			s.RunUntil(() => ItemCount(s, "2") == before + amount);
			s.Run(0.5f);
			Assert.False(Game.Instance.isDailyBonusAvailable);
			Assert.False(PlayerPrefs.HasKey("dailyRewardLike"));
			Assert.Equal(animated, modal.gameObject.activeInHierarchy);
			if (!animated) return;
			var day1 = modal.grid.transform.GetChild(0).GetComponent<UIDailyReward>();
			Assert.True(day1.rewardCollected.gameObject.activeSelf);
			Assert.Equal(amount == 2, day1.rewardCollectedDoubleText.gameObject.activeSelf);
			s.Run(3.5f);
			Assert.False(modal.gameObject.activeInHierarchy);
		}
	}

	// The grid: days before today's reward collected, today's to collect (or collected), later days locked; the
	// counters run on from the days in a row.
	[Theory]
	[InlineData(1, true, "T L L L L L L", "1 2 3 4 5 6 7")]
	[InlineData(3, true, "C C T L L L L", "1 2 3 4 5 6 7")]
	[InlineData(4, false, "C C C L L L L", "1 2 3 4 5 6 7")]
	[InlineData(9, true, "C T L L L L L", "8 9 10 11 12 13 14")]
	public void TheDailyGridShowsEachDaysState(int day, bool available, string states, string days)
	{
		using (var s = new GameSession(world =>
		{
			world["newPlayer"]["dailyReward"] = new JsonObject { ["day"] = day, ["available"] = available, ["collectedOn"] = available ? null : DateTime.UtcNow.ToString("yyyy-MM-dd") };
		}))
		{
			if (!available) s.Manager.ShowDailyRewardModal();
			s.Run(0.2f);
			var tiles = s.Manager.uiScripts.uiDailyRewardsModal.rewards.Take(7).ToArray();
			Assert.Equal(states, string.Join(" ", tiles.Select(t => t.rewardCollected.gameObject.activeSelf ? "C" : t.lockedSprite.activeSelf ? "L" : "T")));
			Assert.Equal(days, string.Join(" ", tiles.Select(t => t.dayLabel.text.Split(' ').Last())));
			Assert.Equal(available, s.Manager.uiScripts.uiDailyRewardsModal.collectButton.isEnabled);
		}
	}

	[Fact]
	public void ARefusedDailyRewardShowsActionNotCompleted()
	{
		using (var s = new GameSession())
		{
			lock (s.Server.World) s.Server.Obj(s.Me, "dailyReward")["available"] = false;
			UnityPlayer.Tap("twoButtons/Collect Button");
			var general = s.Manager.uiModals.generalModal;
			s.RunUntil(() => general.gameObject.activeInHierarchy);
			Assert.Equal(ScriptLocalization.ActionNotCompleted, general.titleLabel.text);
			Assert.Equal(ScriptLocalization.PleaseTryAgainLater, general.messageLabel.text);
		}
	}

	[Fact]
	public void TheSecretGiftIsCollectedAndTheNextOneShows()
	{
		using (var s = new GameSession())
		{
			var gift = s.Manager.uiScripts.uiSecretGift;
			string title = gift.RewardItem.GetTitle();
			long before = ItemCount(s, "1");
			UnityPlayer.Tap("uiScripts/uiSecretGift");
			s.RunUntil(() => UINotification.Instance.titleLabel.text == ScriptLocalization.CollectSecretGiftConfirmation);
			Assert.Equal(title, UINotification.Instance.textLabel.text);
			Assert.Equal(before + 1, ItemCount(s, "1"));
			Assert.Equal("1 x " + Game.Instance.Items.GetItem("2").GetTitle(), gift.rewardLabel.text);
		}
	}

	// With an ad ready, its result claims the speed-up: the training ends sooner and the window is drawn again with
	// the new time; an ad gone by the tap is "video not available".
	[Theory]
	[InlineData(true)]
	[InlineData(false)]
	public void AVideoAdSpeedsUpTheRunningTask(bool ready)
	{
		using (var s = new GameSession())
		{
			lock (s.Server.World) s.Server.StartTimer(s.Me, "train", 1000, new JsonObject { ["tier"] = 1, ["type"] = 1, ["amount"] = 10 });
			s.RunUntil(() => Game.Instance.TrainTimer != null);
			UISpeedUpItems.timerPressed = Game.Instance.TrainTimer;
			UIWindow.Show(s.Manager.uiWindows.speedUpItems, true);
			var window = s.Manager.uiWindows.speedUpItems.GetComponent<UISpeedUpItems>();
			s.RunUntil(() => window.videoAdButton.gameObject.activeSelf);
			Advertisement.Ready = ready;
			UnityPlayer.Tap("uiWindows/speedUpItems/videoAdButton");
			Advertisement.Ready = true;
			if (!ready)
			{
				Assert.Equal("Video not available for the moment.", UINotification.Instance.titleLabel.text);
				return;
			}
			s.RunUntil(() => Game.Instance.TrainTimer.TimeLeft < 750);
			// Drawn again after the claim: the ad's cooldown now hides the video button.
			s.RunUntil(() => !window.videoAdButton.gameObject.activeSelf);
			Assert.Contains(" 00:11:", window.timerLabel.text);
			Assert.True(DateTime.UtcNow - Game.Instance.LastViewedVideoAd < TimeSpan.FromMinutes(1));
		}
	}

	static IAPStoreProduct Bundle(string name)
	{
		return new IAPStoreProductAssetBundle(IAPStoreProduct.PackType.SpecialCustom, "1", "p_" + name, name, 0, 0, new List<StoreProductDisplay>(),
			new JSONArray(), "", "", "packs/" + name, default(DateTime), default(DateTime), false, default(DateTime), 0, 0, name);
	}

	// The bundle packs (not the others) load after the store's start wait, one a second.
	[Fact]
	public void PackBundlesLoadOneASecondAfterTheStartWait()
	{
		ModelTests.Clean();
		Game.Instance.ResetGameData();
		Game.Instance.IsCityBackgroundLoaded = true;
		Game.Instance.InAppPurchaseStoreItems.AddRange(new[] { Bundle("a"), new IAPStoreProduct(), Bundle("b") });
		new GameObject("Bundle Manager").AddComponent<BundleManager>();
		var store = new GameObject("IAP Store Manager").AddComponent<IAPStoreManager>();
		store.LoadAssetBundles();
		var loaded = new List<int>();
		foreach (float time in new[] { 2.5f, 3.5f, 4f, 5f })
		{
			while (Time.time < time - 0.001f) EngineLoop.RunFrame(0.1f);
			loaded.Add(store.assetBundlePacks.Count);
		}
		Assert.Equal(new[] { 0, 1, 1, 2 }, loaded);
		Assert.True(BundleManager.Instance.IsBundleLoaded("b"));
	}

	[Fact]
	public void StoreVisitsReachTheServer()
	{
		using (var s = OpenStore())
		{
			s.Run(0.3f);
			Assert.True(Logged(s, "enterStore"));
			s.Manager.LogEnterMoreDetailsStorePack("special_pack_1");
			s.RunUntil(() => Logged(s, "moreDetailsStorePack"));
			lock (s.Server.World) Assert.Equal("special_pack_1", (string)s.Server.List(s.Me, "log").Last()["data"]["externalId"]);
		}
	}
}
