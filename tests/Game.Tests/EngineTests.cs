using System;
using System.Collections.Generic;
using System.IO;
using System.Reflection;
using SimpleJson;
using UnityEngine;
using Xunit;

// The engine's part as the game's scripts rely on it: lifecycle, coroutines, lookups by path, PlayerPrefs.
public class EngineTests
{
	static readonly string Prefs = Path.Combine(Path.GetTempPath(), "game-tests-" + Environment.ProcessId);

	// A clean engine, with PlayerPrefs in an emptied temporary folder.
	internal static void Clean()
	{
		EngineLoop.Reset();
		if (Directory.Exists(Prefs)) Directory.Delete(Prefs, true);
		PlayerPrefs.Folder = Prefs;
	}

	internal static void RunTo(float time)
	{
		while (Time.time < time - 0.001f) EngineLoop.RunFrame(0.1f);
	}

	public EngineTests() { Clean(); }

	public class Recorder : MonoBehaviour
	{
		public static List<string> Calls = new List<string>();
		void Awake() { Calls.Add("Awake"); }
		void OnEnable() { Calls.Add("OnEnable"); }
		void Start() { Calls.Add("Start"); }
		void Update() { Calls.Add("Update"); }
		void OnDisable() { Calls.Add("OnDisable"); }
		void OnDestroy() { Calls.Add("OnDestroy"); }
	}

	static void RaiseUnreadMessages(int count)
	{
		var raise = (Action<int>)typeof(GameManager).GetField("UpdateUnreadMessages", BindingFlags.Static | BindingFlags.NonPublic).GetValue(null);
		if (raise != null) raise(count);
	}

	[Fact]
	public void SceneScriptsWakeEnableAndStartBeforeTheirFirstUpdate()
	{
		var calls = Recorder.Calls = new List<string>();
		EngineLoop.BeginSceneLoad();
		var go = new GameObject("Recorder");
		go.AddComponent<Recorder>();
		var badge = new GameObject("Badge");
		var label = new GameObject("Count").AddComponent<UILabel>();
		label.transform.SetParent(badge.transform);
		var unread = new GameObject("Unread Messages").AddComponent<UIUnreadMessages>();
		unread.unreadMessagesLabel = label;
		Assert.Empty(calls);
		EngineLoop.EndSceneLoad();
		RaiseUnreadMessages(3);
		Assert.Equal("3", label.text);
		unread.gameObject.SetActive(false);
		RaiseUnreadMessages(5);
		Assert.Equal("3", label.text);

		EngineLoop.RunFrame(0.1f);
		EngineLoop.RunFrame(0.1f);
		go.SetActive(false);
		go.SetActive(true);
		UnityEngine.Object.Destroy(go);
		EngineLoop.RunFrame(0.1f);
		Assert.Equal("Awake OnEnable Start Update Update OnDisable OnEnable Update OnDisable OnDestroy", string.Join(" ", calls));
	}

	[Fact]
	public void LaunchCounterInPlayerPrefsSurvivesARestart()
	{
		new GameObject("IAP Store Manager").AddComponent<IAPStoreManager>();
		Assert.Equal(new[] { 1, 0 }, new[] { PlayerPrefs.GetInt("showAssetBundlePack"), PlayerPrefs.GetInt("activePackId") });
		PlayerPrefs.SetInt("activePackId", 1);
		EngineLoop.Reset();

		new GameObject("IAP Store Manager").AddComponent<IAPStoreManager>();
		Assert.Equal(new[] { 2, 1 }, new[] { PlayerPrefs.GetInt("showAssetBundlePack"), PlayerPrefs.GetInt("activePackId") });
	}

	static IAPStoreProduct Bundle(string name)
	{
		return new IAPStoreProductAssetBundle(IAPStoreProduct.PackType.SpecialCustom, "1", "p_" + name, name, 0, 0, new List<StoreProductDisplay>(),
			new JSONArray(), "", "", "packs/" + name, default(DateTime), default(DateTime), false, default(DateTime), 0, 0, name);
	}

	[Fact]
	public void PackBundlesLoadOneASecondAfterTheStartWait()
	{
		Game.Instance.ResetGameData();
		Game.Instance.IsCityBackgroundLoaded = true;
		Game.Instance.InAppPurchaseStoreItems.AddRange(new[] { Bundle("a"), new IAPStoreProduct(), Bundle("b") });
		new GameObject("Bundle Manager").AddComponent<BundleManager>();
		var store = new GameObject("IAP Store Manager").AddComponent<IAPStoreManager>();
		store.LoadAssetBundles();
		var loaded = new List<int>();
		foreach (float time in new[] { 2.5f, 3.5f, 4f, 5f })
		{
			RunTo(time);
			loaded.Add(store.assetBundlePacks.Count);
		}
		Assert.Equal(new[] { 0, 1, 1, 2 }, loaded);
		Assert.True(BundleManager.Instance.IsBundleLoaded("b"));
	}

	[Fact]
	public void CityBackgroundsAreFoundByPathAndShownOnceBothLoad()
	{
		using (var s = new GameSession())
		{
			var rural = SceneBuilder.Find("City View Background/Rural").GetComponent<UITexture>();
			var urban = SceneBuilder.Find("City View Background/Urban").GetComponent<UITexture>();
			var city = SceneBuilder.Find("City View - Scroll View").GetComponent<UIPanel>();
			s.RunUntil(() => city.alpha == 1f);
			Assert.Equal("city_bg_rural", rural.mainTexture.name);
			Assert.Equal("city_bg_urban", urban.mainTexture.name);
			Assert.True(Game.Instance.IsCityBackgroundLoaded);
			// An asset the bundle lacks gives no callback.
			object night = "none";
			s.Manager.StartCoroutine(s.Manager.LoadCityBackground("city_background", "city_bg_night", asset => night = asset));
			s.Run(0.5f);
			Assert.Equal("none", night);
		}
	}
}
