using System.Collections.Generic;
using I2.Loc;
using SimpleJson;
using UnityEngine;
using Xunit;

// The plug-ins as the game's scripts use them: JSON, tweens, localization, the store.
public class PluginTests
{
	public PluginTests()
	{
		EngineTests.Clean();
		Game.Instance.ResetGameData();
	}

	[Fact]
	public void JsonRoundTripKeepsNestedObjectsAndArrays()
	{
		string text = "{\"hero\":{\"level\":3,\"sp\":1,\"skills\":{\"1\":\"2\"},\"status\":\"resting\"},"
			+ "\"storePacks\":[{\"internalId\":\"12\",\"gold\":1000,\"items\":[{\"id\":\"7\",\"amount\":2}]}],\"name\":\"Sir \\\"Kay\\\"\",\"vip\":true}";
		JSONNode login = JSON.Parse(text);
		Assert.Equal(text, login.ToString());
		Assert.Equal(2, login["storePacks"][0]["items"][0]["amount"].AsInt);
		Assert.Equal("Sir \"Kay\"", login["name"].Value);

		new Hero(login["hero"]).AddPointToSkill(4);
		var hero = new Hero(JSON.Parse(login.ToString())["hero"]);
		Assert.Equal(new[] { 1, 4 }, new[] { hero.GetSkillCurrentLevel(4), hero.GetAllSkillPoints() });

		// A request built as GameManager.StartMarch builds it.
		var troops = new JSONClass();
		troops.Add("1", new JSONClass());
		troops["1"].Add("2", 150);
		var march = new JSONClass();
		march.Add("troops", troops);
		march.Add("marchTime", 12.5f);
		march.Add("type", (float)March.Type.Gather);
		JSONNode sent = JSON.Parse(march.ToString());
		Assert.Equal(150, sent["troops"]["1"]["2"].AsInt);
		Assert.Equal((int)March.Type.Gather, sent["type"].AsInt);
		Assert.Equal("", sent["missing"]["deeper"].Value);
	}

	[Fact]
	public void AdvisorTweenEndsAtItsSizeAndThenStartsTheBubble()
	{
		var quest = new GameObject("Recommended Quest").AddComponent<UIRecommendedQuest>();
		quest.advisor = new GameObject("Advisor");
		quest.advisor.transform.localScale = new Vector3(2, 2, 2);
		quest.speechBubble = new GameObject("Speech Bubble");
		var bubble = quest.speechBubble.AddComponent<UISprite>();
		bubble.alpha = 0;
		EngineTests.RunTo(2.9f);
		Assert.Equal(new Vector3(2, 2, 2), quest.advisor.transform.localScale);
		EngineTests.RunTo(3.2f);
		Assert.InRange(quest.advisor.transform.localScale.x, 0f, 1.1f);
		Assert.Equal(0f, bubble.alpha);
		EngineTests.RunTo(5f);
		Assert.Equal(Vector3.one, quest.advisor.transform.localScale);
		Assert.Equal(1f, bubble.alpha);
	}

	[Fact]
	public void TermsFollowTheCurrentLanguage()
	{
		Assert.Equal("English", LocalizationManager.CurrentLanguage);
		Assert.Equal("Gold", ScriptLocalization.Gold);
		LocalizationManager.CurrentLanguage = "French";
		Assert.Equal("Or", ScriptLocalization.Gold);
		Assert.Equal("1,000 Or", new IAPStoreProductFormatter(ModelTests.J("{'gold':1000}")).PackName);
		EngineLoop.Reset();
		Assert.Equal("Or", ScriptLocalization.Gold);

		LocalizationManager.CurrentLanguage = "Arabic";
		Assert.True(LocalizationManager.IsRight2Left);
		Assert.Equal(LocalizationManager.ApplyRTLfix("ذهب"), ScriptLocalization.Gold);
		Assert.Equal("", ScriptLocalization.Get("NoSuchTerm"));
	}

	[Fact]
	public void PurchaseAnswersUnpaidAndTheOfferStaysOpen()
	{
		var store = new GameObject("IAP Store Manager").AddComponent<IAPStoreManager>();
		var offer = new IAPStoreProduct(IAPStoreProduct.PackType.Special, "12", "promo", "Promo", 0, 0, new List<StoreProductDisplay>(), new JSONArray(), true, 1);
		var answers = new List<string>();
		offer.IsAvailable = false;
		for (int i = 0; i < 2; i++)
			store.PurchaseProduct(offer, (paid, failedInStore, product, transaction) => answers.Add(paid + " " + failedInStore + " " + product.ProductId));
		Assert.True(store.IsTransactionInProgress);
		EngineLoop.RunFrame(0.1f);
		Assert.Equal(new[] { "False True promo" }, answers);
		Assert.True(offer.IsAvailable);
		Assert.False(store.IsTransactionInProgress);
	}
}
