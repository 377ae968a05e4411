/*
 * Most sessions come from MarchTests.Arthur, logged in as world.json's first player, and
 * MarchTests' helpers open the map and read its tiles. The tests compare the drawn tiles and
 * top-menu state with what the server sends. Cells reads, by reflection and under the world lock,
 * which map cells the server is sending the connection. Centre reads the middle grid tile to check
 * where a jump or a chat link has moved the map.
 */
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Text.Json.Nodes;
using I2.Loc;
using UnityEngine;
using Xunit;

// The kingdom map: the tiles the server sends for the cells in view, the top menu, and coordinate links in chat.
public class MapTests
{
	static string Centre()
	{
		// The middle tile of the view.
		Transform tiles = KingdomGridHandler.Instance.grid.transform;
		// Returned as "x:y", the same form the tile keys passed to OpenMap and MarchTests.Tile
		// use.
		Vector2 centre = tiles.GetChild(tiles.childCount / 2).GetComponent<WorldTile>().GetGridPosition();
		return centre.x + ":" + centre.y;
	}

	// The cells the server sends the player's connection (its session).
	static string Cells(GameSession s)
	{
		// Reads the server's private session list by reflection, so renaming the field breaks this
		// helper.
		var sessions = (IEnumerable)typeof(GameServer).GetField("m_Sessions", BindingFlags.Instance | BindingFlags.NonPublic).GetValue(s.Server);
		lock (s.Server.World)
		{
			// Sorted, so the joined string does not depend on subscription order.
			return string.Join(" ", sessions.Cast<Session>().SelectMany(x => x.Cells).OrderBy(c => c));
		}
	}

	[Fact]
	public void TheMapDrawsTheServersTilesAroundTheCastleWhileOpen()
	{
		// The boost gives the third player a peace shield, which shows on that player's castle at
		// 101:102.
		using (var s = MarchTests.Arthur(w => w["players"][2]["boosts"] = JsonNode.Parse("[{\"name\":\"peaceShield\",\"value\":0,\"timeLeft\":3600}]")))
		{
			MarchTests.OpenMap(s, "100:100", "101:102", "99:98", "100:98", "102:101", "98:102", "102:98");
			Assert.False(s.Manager.uiComponents.mainGoldButton.activeSelf);
			// Nine cells, the 3 by 3 block around 10_10, the cell holding the castle at 100:100.
			Assert.Equal("10_10 10_11 10_9 11_10 11_11 11_9 9_10 9_11 9_9", Cells(s));
			var shown = new[] { "100:100", "101:102", "99:98", "100:98", "102:101", "98:102", "102:98" }.Select(MarchTests.Tile)
				.Select(t => t.sprite.spriteName + " " + t.descriptiveLabel.text + " " + t.levelLabel.text);
			Assert.Equal(new[] { "tile_castle1 [RT]Arthur #[1] 3", "tile_castle3 [RT]Lancelot #[1] 12", "tile_castle1 [FAY]Morgana #[1] 2",
				"tile_wonder1 " + ScriptLocalization.WonderNotOccupied + " ", "tile_monster Troll 3", "tile_food  2", "tile_wood  1" }, shown);
			// The own castle is green, a castle of the same alliance tag cyan, and one of another
			// alliance white.
			Assert.Equal(new[] { Color.green, Color.cyan, Color.white }, new[] { "100:100", "101:102", "99:98" }.Select(t => MarchTests.Tile(t).descriptiveLabel.color));
			Assert.True(MarchTests.Tile("101:102").shield.activeSelf);
			Assert.True(MarchTests.Tile("100:98").wonderShield.activeSelf);
			Assert.Equal(Color.red, MarchTests.Tile("102:98").gatherIndicator.color);

			UnityPlayer.Tap("uiComponents/switchViewButton");
			// Going back to the city view must drop every cell the session was sent.
			s.RunUntil(() => Cells(s) == "");
			Assert.True(s.Manager.uiComponents.mainGoldButton.activeSelf);

			// The subscription takes the player's cell, then its neighbours, first.
			var cells = new List<Vector2> { new Vector2(5, 5), new Vector2(10, 11), new Vector2(11, 10), new Vector2(10, 10), new Vector2(10, 9), new Vector2(9, 10) };
			s.Manager.SubscribeToMapZone(cells);
			// The far cell 5_5 ends up last, after the player's cell and its four neighbours.
			Assert.Equal("10_10 11_10 9_10 10_9 10_11 5_5", string.Join(" ", cells.Select(CellSubscriptionManager.GetCellId)));
		}
	}

	// The login's KvK event (world.json: against kingdom 2, whose wonder is at 100:100) shows the KvK button.
	[Theory]
	[InlineData("castleButton", false, "100:100", "tile_castle1", "K:1 X:100 Y:100")]
	[InlineData("landmarkButton", false, "130:130", "tile_landmark1", "K:1 X:130 Y:130")]
	[InlineData("warZoneButton", false, "100:100", "tile_castle1", "K:1 X:100 Y:100")]
	[InlineData("jumpToKvKButton", true, "300:100", "tile_wonder1", "K:2 X:100 Y:100")]
	public void TheTopMenuJumpsTheMap(string button, bool kvk, string centre, string sprite, string notification)
	{
		// Removing "events" drops the KvK event, so the KvK button stays hidden in the other rows.
		using (var s = MarchTests.Arthur(w => { if (!kvk) w.Remove("events"); }))
		{
			Assert.Equal(kvk, s.Manager.uiScripts.uiKingdomViewTopMenu.jumpToKvKButton.activeSelf);
			// Moving to 40:40 first makes each button's jump a real move away from the target.
			s.Manager.GoToMapCoordinates(40, 40, 1);
			s.Run(0.5f);
			UnityPlayer.Tap("uiComponents/kingdomViewTopMenu/" + button);
			s.Run(0.5f);
			Assert.Equal(centre, Centre());
			// The tile shows once its cell came from the server.
			s.RunUntil(() => MarchTests.Tile(centre).sprite.spriteName == sprite);
			Assert.Equal(notification, s.Manager.uiScripts.uiKingdomViewTopMenu.coordinatesNotification.coordinatesLabel.text ?? "");
		}
	}

	[Fact]
	public void FullScreenFadesTheMainUiOutUntilToggledBack()
	{
		using (var s = MarchTests.Arthur())
		{
			MarchTests.OpenMap(s, "100:100");
			UIKingdomViewTopMenu menu = s.Manager.uiScripts.uiKingdomViewTopMenu;
			// The anchor's starting value, which the second toggle must bring back.
			float bottom = s.Manager.uiWindows.windowHolder.bottomAnchor.relative;
			menu.ToggleFullScreenMode();
			s.Run(0.5f);
			// One joined string, so a failure shows the UI flag, the sprite and the anchor
			// together.
			Assert.Equal("False fullscreen_off_button 0", s.Manager.uiComponents.mainUi.activeSelf + " " + menu.fullscreenButtonSprite.spriteName + " " + s.Manager.uiWindows.windowHolder.bottomAnchor.relative);
			menu.ToggleFullScreenMode();
			s.Run(0.5f);
			Assert.Equal("True fullscreen_on_button " + bottom, s.Manager.uiComponents.mainUi.activeSelf + " " + menu.fullscreenButtonSprite.spriteName + " " + s.Manager.uiWindows.windowHolder.bottomAnchor.relative);
		}
	}

	// The link a chat line carries: a known kingdom opens the map there, an unknown one leaves it inactive.
	[Theory]
	[InlineData("#1:110:95", true)]
	[InlineData("#7:110:95", false)]
	public void ACoordinateLinkInChatCentresTheMap(string link, bool valid)
	{
		using (var s = MarchTests.Arthur())
		using (var morgana = new RawPlayer(s, "morgana@example.com"))
		{
			// A second connection posts to the kingdom channel, so the line reaches the session's
			// chat.
			morgana.Say("kingdomChannel", "Come to " + link);
			ChatCoordinates line = ChatTests.OpenKingdomChatRow(s, "Come to " + link).GetComponentInChildren<ChatCoordinates>();
			line.Set(link);
			// The link's collider is enabled only for kingdom 1, which the client knows; kingdom 7
			// leaves it off, so the tap does nothing.
			Assert.Equal(valid, line.GetComponent<BoxCollider>().enabled);
			UnityPlayer.Tap("kingdomChatTable/00000/coordinates");
			s.Run(0.5f);
			Assert.Equal(valid, s.Manager.uiComponents.kingdomView.activeSelf);
			// The null check covers the case where the map was never opened, and so there is no
			// grid handler.
			Assert.Equal(valid, KingdomGridHandler.Instance != null && Centre() == "110:95");
		}
	}
}
