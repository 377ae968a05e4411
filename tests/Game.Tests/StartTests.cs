using System;
using System.IO;
using System.Linq;
using UnityEngine;
using Xunit;

public class StartTests
{
	static string Label(GameManager manager, string name)
	{
		return manager.uiComponents.cityViewTopMenu.transform.Find(name).GetComponent<UILabel>().text;
	}

	static string TileSprite(int tile)
	{
		return GameManager.cityTiles[tile].GetComponentInChildren<UICityTile>().buildingSprite.spriteName;
	}

	[Fact]
	public void LoginBringsThePlayersDataIntoTheGameAndTheCity()
	{
		using (var session = new GameSession())
		{
			var player = session.Me;
			Assert.Equal((string)player["name"], Game.Instance.User.Name);
			Assert.NotEmpty(session.Manager.troops);
			Assert.Equal((string)player["name"], Label(session.Manager, "Player Name"));
			Assert.Equal("avatar_" + (int)player["avatar"], session.Manager.uiComponents.userAvatar.spriteName);
			Assert.Equal(Utils.FormatNumber((long)player["gold"]), Label(session.Manager, "Gold"));
			Assert.Equal(Utils.FormatNumber((long)player["resources"]["wood"]), Label(session.Manager, "Wood"));
			var building = player["buildings"][0];
			Assert.Equal("building_" + (int)building["type"], TileSprite((int)building["tileId"]));
			Assert.Equal("empty_tile", TileSprite((int)building["tileId"] + 1));
		}
	}

	// Arthur's walls at level 12 show the texture of the 10-14 band on tile 1.
	[Fact]
	public void TheWallsShowTheTextureOfTheirLevel()
	{
		using (var session = GameSession.As("device-arthur", world => GameSession.Arthur(world)["buildings"][2]["level"] = 12))
		{
			Assert.Equal("walls_3", SceneBuilder.Find("Tile 1").GetComponent<UITexture>().mainTexture.name);
		}
	}

	// The server goes away: the heartbeat notices, the no-connection modal shows; a server on the same port brings the city back.
	[Fact]
	public void StoppingTheServerShowsTheNoConnectionModalAndARestartBringsTheCityBack()
	{
		using (var session = new GameSession())
		{
			var modal = session.Manager.uiModals.noInternetConnectionModal;
			session.Server.Stop();
			session.RunUntil(() => modal.activeSelf && !GameManager.isGameInit);
			session.Run(10);
			Assert.True(modal.activeSelf);

			var server = new GameServer(Path.Combine(AppContext.BaseDirectory, "world.json")).Start(session.Server.Port);
			try
			{
				session.RunUntil(() => GameManager.isGameInit && !modal.activeSelf, 30);
				var player = server.Players.Single(p => (int)p["id"] == Game.Instance.User.Id);
				Assert.Equal((string)player["name"], Label(session.Manager, "Player Name"));
				var building = player["buildings"][0];
				Assert.Equal("building_" + (int)building["type"], TileSprite((int)building["tileId"]));
			}
			finally
			{
				server.Stop();
			}
		}
	}

	// A short outage: the server is back before the reachability check sees it gone; the re-init's login hides the modal.
	[Fact]
	public void AServerBackAtOnceLeavesNoNoConnectionModalOverTheCity()
	{
		using (var session = new GameSession())
		{
			var modal = session.Manager.uiModals.noInternetConnectionModal;
			// The chat's requests after the login are answered before the server goes.
			session.Run(1);
			session.Server.Stop();
			var server = new GameServer(Path.Combine(AppContext.BaseDirectory, "world.json"));
			server.World["newPlayer"]["gold"] = 777;
			server.Start(session.Server.Port);
			try
			{
				session.RunUntil(() => Label(session.Manager, "Gold") == "777", 30);
				Assert.False(modal.activeSelf);
			}
			finally
			{
				server.Stop();
			}
		}
	}
}
