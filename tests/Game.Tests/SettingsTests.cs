// Language, settings, help, modals and the game's art, driven from the start against the server stand-in.
// (The report models and forced HD are tested in ModelTests.)
using System;
using System.Linq;
using System.Text.Json.Nodes;
using I2.Loc;
using UnityEngine;
using UnityEngine.SceneManagement;
using Xunit;

public class SettingsTests
{
	// A language the localization has becomes current: the game starts again in it, or, when a right-to-left language
	// is left or taken, the start scene loads again and mirrors the view; a language it lacks changes nothing.
	[Theory]
	[InlineData("English", "French", "French", false, "500 Or")]
	[InlineData("English", "German", "English", false, null)]
	[InlineData("English", "Arabic", "Arabic", true, null)]
	[InlineData("Arabic", "English", "English", true, null)]
	public void ChangingTheLanguage(string from, string to, string current, bool reload, string goldPack)
	{
		using (var s = new GameSession(world => PlayerPrefs.SetString("I2 Language", from)))
		{
			s.RunUntil(() => IAPStoreManager.Instance.ProductsLoadedFromStore);
			var packs = Game.Instance.InAppPurchaseStoreItems;
			Assert.Equal(from == "Arabic" ? -1f : 1f, Camera.main.projectionMatrix[0, 0]);
			UnityPlayer.Tap("uiComponents/mainUi/More Button");
			// A language without a term of its name shows the options' own name for it.
			Assert.Equal("Deutsch", SceneBuilder.Find("moreWindows/languageGrid/German").GetComponent<UILanguageButton>().languageName.text);
			UnityPlayer.Tap("moreWindows/languageGrid/" + to);
			Assert.Equal(current, LocalizationManager.CurrentLanguage);
			Assert.Equal(reload ? "Start Scene" : null, SceneManager.lastLoadedScene);
			if (reload)
			{
				UnityPlayer.LoadScene("127.0.0.1:" + s.Server.Port);
				Assert.Equal(to == "Arabic" ? -1f : 1f, Camera.main.projectionMatrix[0, 0]);
			}
			if (goldPack != null)
			{
				s.RunUntil(() => Game.Instance.InAppPurchaseStoreItems.Any(p => p.PackName == goldPack));
			}
			else if (reload)
			{
				s.RunUntil(() => { lock (s.Server.World) return (string)s.Me["language"] == current; });
			}
			else
			{
				s.Run(0.5f);
				Assert.Same(packs, Game.Instance.InAppPurchaseStoreItems);
			}
		}
	}

	[Fact]
	public void TheFaqListsTheServersQuestions()
	{
		using (var s = new GameSession())
		{
			// The requests after the login are answered first: the FAQ's own answer must lift the preloader.
			s.Run(2);
			UnityPlayer.Tap("uiComponents/mainUi/More Button");
			UnityPlayer.Tap("moreWindows/FAQ Button");
			var table = s.Manager.uiWindows.faqOverlay.GetComponent<UIFrequentlyAskedQuestions>().table.transform;
			s.RunUntil(() => table.childCount == 2 && !s.Manager.uiComponents.fullScreenPreloader.activeSelf);
			lock (s.Server.World) Assert.Equal((string)s.Server.World["faq"][1]["answer"], table.GetChild(1).GetComponent<UIDetailRow>().rightValues[0].text);
		}
	}

	// A push toggle and the onboarding and tutorial steps reach the server.
	[Fact]
	public void SettingsAndStepsReachTheServer()
	{
		using (var s = new GameSession())
		{
			UnityPlayer.Call("moreWindows UIOptions.ChangePushNotification 3 false");
			s.Manager.LogOnboardingStep(2, 1);
			s.Manager.LogTutorialStep(4, "barracks", true);
			s.RunUntil(() => { lock (s.Server.World) return s.Server.List(s.Me, "log").Count == 2 && s.Server.Obj(s.Me, "pushSettings")["3"] != null; });
			lock (s.Server.World)
			{
				Assert.Equal("0", (string)s.Me["pushSettings"]["3"]);
				var log = s.Server.List(s.Me, "log");
				Assert.Equal("onboardingStep:2", (string)log[0]["what"] + ":" + (int)log[0]["data"]["step"]);
				Assert.Equal("barracks", (string)log[1]["data"]["type"]);
			}
		}
	}

	// Snow stays on until switched off, and stays off after a restart.
	[Fact]
	public void SnowEffectsAreKeptInPlayerPrefs()
	{
		using (var s = new GameSession())
		{
			Assert.True(GameManager.IsSnowFXOn);
			GameManager.IsSnowFXOn = false;
			UnityPlayer.LoadScene("127.0.0.1:" + s.Server.Port);
			Assert.False(GameManager.IsSnowFXOn);
		}
	}

	// "Later" asks again at the next reminder; rated or declined stops asking.
	[Theory]
	[InlineData(MobileNativeRateUs.Result.Later, true)]
	[InlineData(MobileNativeRateUs.Result.Rated, false)]
	[InlineData(MobileNativeRateUs.Result.Declined, false)]
	public void TheRateDialogAsksAgainOnlyWhenPutOff(MobileNativeRateUs.Result answer, bool askAgain)
	{
		using (var s = new GameSession())
		{
			MobileNativeRateUs.NextResult = answer;
			GameManager.shouldShowRateMyApp = !askAgain;
			s.Manager.RateMyAppNativePopUp();
			s.Run(0.2f);
			MobileNativeRateUs.NextResult = MobileNativeRateUs.Result.Later;
			Assert.Equal(askAgain, GameManager.shouldShowRateMyApp);
		}
	}

	// The message sits lower under a subtitle; closing wipes the texts.
	[Theory]
	[InlineData("", -40)]
	[InlineData("Subtitle", -55)]
	public void TheGeneralModalShowsItsTexts(string subTitle, int messageTop)
	{
		using (var s = new GameSession())
		{
			var modal = s.Manager.uiModals.generalModal;
			s.Manager.ShowGeneralModal("Title", subTitle, "Message");
			Assert.True(modal.gameObject.activeInHierarchy);
			Assert.Equal(new[] { "Title", subTitle, "Message" }, new[] { modal.titleLabel.text, modal.subTitleLabel.text, modal.messageLabel.text });
			Assert.Equal(messageTop, modal.messageLabel.topAnchor.absolute);
			UIModal.Instance.Hide(modal.gameObject);
			s.Run(0.5f);
			Assert.Equal("", modal.titleLabel.text);
		}
	}

	// OK and cancel run their actions; the speed-up and ask-to-buy-gold forms dress the OK button; closing wipes the
	// actions unless the modal was shown from itself.
	[Theory]
	[InlineData("speedUp", false)]
	[InlineData("gold", true)]
	public void TheConfirmationModalRunsItsActions(string form, bool showFromSelf)
	{
		using (var s = new GameSession())
		{
			var modal = s.Manager.uiModals.generalModalWithConfirmation;
			int ok = 0, cancel = 0;
			modal.SetValues(() => ok++, () => { cancel++; modal.CloseModal(); }, "Header", "Text", showFromSelf);
			if (form == "speedUp") modal.CustomizeForSpeedUp(); else modal.CustomizeForAskToBuyGold();
			UIModal.Instance.Show(modal.gameObject);
			Assert.Equal(form == "speedUp" ? ("speedup_s", ScriptLocalization.SpeedUp, ScriptLocalization.Wait) : ("gold_s", ScriptLocalization.GetItem, ScriptLocalization.Cancel),
				(modal.okButtonIcon.spriteName, modal.okButtonLabel.text, modal.cancelButtonLabel.text));
			UnityPlayer.Tap("generalModalWithConfirmation/okButton");
			UnityPlayer.Tap("generalModalWithConfirmation/cancelButton");
			s.Run(0.5f);
			Assert.Equal((1, 1), (ok, cancel));
			Assert.False(modal.gameObject.activeInHierarchy);
			Assert.Equal(showFromSelf ? "Header" : "", modal.headerLabel.text);
			Assert.Equal(showFromSelf ? 1 : 0, modal.okButton.onClick.Count);
		}
	}

	// The atlases for the screen come from Resources (SD on a small screen where the atlas has one), their textures
	// from the raw bytes beside them.
	[Theory]
	[InlineData(1280, 720, "HD")]
	[InlineData(480, 800, "SD")]
	public void TheAtlasesForTheScreenLoad(int width, int height, string quality)
	{
		using (var s = new GameSession(world => { Screen.width = width; Screen.height = height; }))
		{
			var textures = TextureHandler.Instance;
			Assert.Equal("ResearchAtlas-" + quality, textures.researchAtlas.Reference.replacement.name);
			Assert.Equal("GameAtlas-HD", textures.gameAtlas.Reference.replacement.name);
			Assert.NotNull(((Texture2D)textures.uiAtlas.Reference.replacement.spriteMaterial.mainTexture).imageBytes);
		}
	}

	[Theory]
	[InlineData(4, false, "HD/walls_1")]
	[InlineData(5, false, "HD/walls_2")]
	[InlineData(14, true, "SD/walls_3")]
	[InlineData(19, false, "HD/walls_4")]
	[InlineData(20, true, "SD/walls_5")]
	[InlineData(21, false, "HD/walls_6")]
	public void TheWallsTextureFollowsTheLevel(int level, bool sd, string texture)
	{
		EngineLoop.Reset();
		Atlas.forceSD = sd;
		try { Assert.Same(Resources.Load("Textures/Compressable Textures/Walls/" + texture), TextureHandler.GetWallsTexture(level)); }
		finally { Atlas.forceSD = false; }
	}

	// The city shows once both backgrounds came from their bundle (an asset the bundle lacks gives no callback); the
	// bundled reward row is added under its parent.
	[Fact]
	public void TheCityBackgroundsAndTheBundledRowLoad()
	{
		using (var s = new GameSession())
		{
			var rural = GameObject.Find("City View Background/Rural").GetComponent<UITexture>();
			var walls = GameObject.Find("Tile 1").GetComponent<UIWidget>();
			s.RunUntil(() => rural.mainTexture != null && walls.alpha == 1f);
			Assert.Equal(1f, GameObject.Find("City View - Scroll View").GetComponent<UIPanel>().alpha);
			Assert.True(Game.Instance.IsCityBackgroundLoaded);
			Assert.Equal("city_bg_rural", rural.mainTexture.name);
			Assert.Equal("city_bg_urban", GameObject.Find("City View Background/Urban").GetComponent<UITexture>().mainTexture.name);
			object night = "none";
			s.Manager.StartCoroutine(s.Manager.LoadCityBackground("city_background", "city_bg_night", asset => night = asset));
			s.Run(0.5f);
			Assert.Equal("none", night);
			var row = s.Manager.uiComponents.winterAssetBundleRewardRow.transform;
			Assert.Equal("[ASSET BUNDLE] winter_reward_row", row.GetChild(row.childCount - 1).name);
			Assert.NotNull(row.GetChild(row.childCount - 1).GetComponent<UIPanel>());
		}
	}
}
