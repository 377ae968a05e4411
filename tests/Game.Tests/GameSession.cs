// Test helper: the server stand-in on a free loopback port and the scene built as the example builds it.
using System;
using System.IO;
using System.Reflection;
using System.Threading;
using UnityEngine;

[assembly: Xunit.CollectionBehavior(DisableTestParallelization = true)]

public sealed class GameSession : IDisposable
{
	public readonly GameServer Server;
	public readonly GameManager Manager;
	readonly string m_Prefs;

	// Starts the server (optionally on a changed world) and the game, and runs frames until the player is logged in.
	public GameSession(Action<System.Text.Json.Nodes.JsonObject> changeWorld = null, bool login = true)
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
