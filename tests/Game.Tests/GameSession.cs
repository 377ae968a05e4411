// Test helper: the server stand-in on a free loopback port and the scene built as the example builds it.
using System;
using System.IO;
using System.Reflection;
using System.Text.Json.Nodes;
using System.Threading;
using UnityEngine;

[assembly: Xunit.CollectionBehavior(DisableTestParallelization = true)]

public sealed class GameSession : IDisposable
{
	public readonly GameServer Server;
	public readonly GameManager Manager;
	readonly string m_Prefs;

	// Starts the server (optionally on a changed world) and the game, and runs frames until the player is logged in.
	public GameSession(Action<JsonObject> changeWorld = null, bool login = true)
	{
		EngineLoop.Reset();
		GameManager.isGameInit = false;
		GameManager.isInitialising = false;
		GameManager.isCityViewActive = GameManager.inCityView = true;
		// A fresh start: handlers that destroyed objects of an earlier test left on GameManager's events go.
		foreach (FieldInfo f in typeof(GameManager).GetFields(BindingFlags.Static | BindingFlags.NonPublic))
			if (typeof(Delegate).IsAssignableFrom(f.FieldType)) f.SetValue(null, null);
		m_Prefs = Path.Combine(Path.GetTempPath(), "game-tests-" + Guid.NewGuid().ToString("N"));
		Directory.CreateDirectory(m_Prefs);
		PlayerPrefs.Folder = m_Prefs;
		Server = new GameServer(Path.Combine(AppContext.BaseDirectory, "world.json"));
		changeWorld?.Invoke(Server.World);
		Server.Start(0);
		Manager = UnityPlayer.Start("127.0.0.1:" + Server.Port);
		if (login) RunUntil(() => GameManager.isGameInit, 20);
	}

	// Logged in as the player of the device (null: a new device, so a new player), on the world as changed first.
	public static GameSession As(string deviceId, Action<JsonObject> changeWorld = null)
	{
		return new GameSession(world =>
		{
			if (deviceId != null) PlayerPrefs.SetString("deviceLoginId", deviceId);
			changeWorld?.Invoke(world);
		});
	}

	// world.json's first player: Arthur (device-arthur), leader of <RT> (alliance 1), castle at 100:100, barracks on tile 5.
	public static JsonObject Arthur(JsonObject world) { return world["players"][0].AsObject(); }

	// The logged-in player as the server holds it.
	public JsonObject Me { get { return Server.Player(Game.Instance.User.Id); } }

	public static string Text(string path) { return SceneBuilder.Find(path).GetComponent<UILabel>().text; }

	// Runs frames until the notification's text or title reads the text.
	public void WaitNotice(string text)
	{
		RunUntil(() => UINotification.Instance.textLabel.text == text || UINotification.Instance.titleLabel.text == text);
	}

	// Runs frames (a tenth of a second each) until the condition holds; fails after the given seconds of game time.
	public void RunUntil(Func<bool> condition, float seconds = 10)
	{
		for (float t = 0; t < seconds; t += 0.1f)
		{
			if (condition()) return;
			EngineLoop.RunFrame(0.1f);
			Thread.Sleep(5);
		}
		if (!condition()) throw new TimeoutException("condition not met in " + seconds + " s");
	}

	public void Run(float seconds)
	{
		for (float t = 0; t < seconds; t += 0.1f) { EngineLoop.RunFrame(0.1f); Thread.Sleep(10); }
	}

	public void Dispose()
	{
		EngineLoop.Reset();
		Server.Stop();
		try { Directory.Delete(m_Prefs, true); } catch (IOException) { }
	}
}
