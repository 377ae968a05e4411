// Plain stand-in for the game's server (not the real one): kingdom map routes. A march takes its troops (or
// resources) out of the city until its time is up, then brings them back; no battles are fought. The map is the
// players' castles and the world's "map" tiles, sent by cell to the client that subscribes to it.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text.Json.Nodes;

public partial class GameServer
{
	private const int AttackType = 1;
	private const int ReinforceType = 7;
	private const int RallyJoinType = 11;

	[Route("startMarch")]
	private (int, JsonNode) StartMarch(Session session, JsonObject data)
	{
		JsonObject player = session.Player;
		JsonObject troops = data["troops"] as JsonObject ?? new JsonObject();
		JsonObject resources = data["resources"] as JsonObject ?? new JsonObject();
		foreach (var tier in troops)
		{
			foreach (var type in tier.Value.AsObject())
			{
				if (Long(type.Value) > Long(Obj(Obj(player, "troops"), tier.Key)[type.Key]))
				{
					return Error("Not enough troops");
				}
			}
		}
		foreach (var resource in resources)
		{
			if (Long(resource.Value) > Long(Obj(player, "resources")[resource.Key]))
			{
				return Error("Not enough resources");
			}
		}
		int marchType = Int(data["type"]);
		int x = Int(data["finishCoordinateX"]);
		int y = Int(data["finishCoordinateY"]);
		// A reinforcement, or a rally joined, goes to a castle of the same kingdom and no bigger than its embassy (hall of
		// war) holds: the building level's "reinforceCapacity" ("rallyCapacity") in the catalogue's requirements.
		JsonObject target = Players.FirstOrDefault(p => Grid(p["kingdomId"], p["x"], p["y"]) == (x, y));
		if ((marchType == ReinforceType || marchType == RallyJoinType) && target != null)
		{
			if (Int(target["kingdomId"]) != Int(player["kingdomId"]))
			{
				return Error("Target is not in the same kingdom");
			}
			bool reinforce = marchType == ReinforceType;
			int building = reinforce ? 16 : 17;
			JsonNode level = List(target, "buildings").FirstOrDefault(b => Int(b["type"]) == building)?["level"];
			JsonNode capacity = Obj(Obj(Obj(World, "catalogue"), "requirements"), "construction")[building.ToString()]?[Str(level)]?[reinforce ? "reinforceCapacity" : "rallyCapacity"];
			if (troops.Sum(tier => tier.Value.AsObject().Sum(type => Long(type.Value))) > Long(capacity))
			{
				return Error(reinforce ? "March size is bigger than troop capacity" : "March size is bigger than troops capacity");
			}
		}
		// One march per target for the types in settings "singleMarchTypes" (March.Type numbers of reinforce, rally join).
		if (List(Obj(World, "settings"), "singleMarchTypes").Any(t => Int(t) == marchType) && Obj(player, "timers").Any(t => t.Key.StartsWith("march_") && Int(t.Value["type"]) == marchType && Int(t.Value["x"]) == x && Int(t.Value["y"]) == y))
		{
			return Error("ER_DUP_ENTRY");
		}

		// Attacks, reinforcements and rallies end the player's peace shield.
		if (new[] { AttackType, ReinforceType, RallyStartType, RallyJoinType }.Contains(marchType))
		{
			JsonArray boosts = List(player, "boosts");
			boosts.Where(b => Str(b["name"]) == "peaceShield").ToList().ForEach(b => boosts.Remove(b));
			PushCastleCell(player);
		}
		MoveTroops(player, troops, resources, -1);
		if (Bool(data["useHero"]))
		{
			SetHeroStatus(player, "marching");
		}
		int id = Obj(player, "timers").Where(t => t.Key.StartsWith("march_")).Select(t => Int(t.Value["id"])).DefaultIfEmpty(0).Max() + 1;
		JsonObject march = new JsonObject
		{
			["id"] = id, ["type"] = marchType, ["x"] = x, ["y"] = y, ["useHero"] = Bool(data["useHero"]),
			["troops"] = troops.DeepClone(), ["resources"] = resources.DeepClone()
		};
		if (marchType == RallyStartType)
		{
			march["rally"] = new JsonObject { ["id"] = id, ["owner"] = new JsonObject
			{
				["id"] = Int(player["id"]), ["name"] = Str(player["name"]), ["k"] = Int(player["kingdomId"]), ["x"] = Int(player["x"]), ["y"] = Int(player["y"])
			} };
		}
		return Ok(new JsonObject { ["march"] = StartTimer(player, "march_" + id, Num(data["marchTime"]), march) });
	}

	private void MoveTroops(JsonObject player, JsonObject troops, JsonObject resources, int sign)
	{
		foreach (var tier in troops)
		{
			foreach (var type in tier.Value.AsObject())
			{
				AddTo(Obj(Obj(player, "troops"), tier.Key), type.Key, sign * Long(type.Value));
			}
		}
		foreach (var resource in resources)
		{
			AddTo(Obj(player, "resources"), resource.Key, sign * Long(resource.Value));
		}
		PushTroops(player);
		PushResources(player);
	}

	// The march is over: its troops are home again, and traded resources are the target castle's.
	private void FinishMarch(JsonObject player, JsonObject march)
	{
		MoveTroops(player, march["troops"].AsObject(), new JsonObject(), 1);
		JsonObject target = Players.FirstOrDefault(p => Grid(p["kingdomId"], p["x"], p["y"]) == (Int(march["x"]), Int(march["y"])));
		if (target != null)
		{
			MoveTroops(target, new JsonObject(), march["resources"].AsObject(), 1);
		}
		if (Bool(march["useHero"]))
		{
			SetHeroStatus(player, "resting");
		}
	}

	// The lord is away with a march ("marching") until it is back ("resting").
	private void SetHeroStatus(JsonObject player, string status)
	{
		Obj(player, "hero")["status"] = status;
		Push(player, "onRefreshHero", Obj(player, "hero").DeepClone());
	}

	[Route("subscribeOnMapZone")]
	private (int, JsonNode) SubscribeOnMapZone(Session session, JsonObject data)
	{
		foreach (JsonNode cell in data["cells"] as JsonArray ?? new JsonArray())
		{
			session.Cells.Add(Str(cell));
			session.Push("onMapCell", CellJson(Str(cell)));
		}
		return Ok(new JsonObject { ["cells"] = new JsonArray(session.Cells.Select(c => (JsonNode)c).ToArray()) });
	}

	[Route("unsubscribeOnMapZone")]
	private (int, JsonNode) UnsubscribeOnMapZone(Session session, JsonObject data)
	{
		foreach (JsonNode cell in data["cells"] as JsonArray ?? new JsonArray())
		{
			session.Cells.Remove(Str(cell));
		}
		return Ok();
	}

	// The cell of the player's castle again, to the connections that follow it.
	private void PushCastleCell(JsonObject player)
	{
		string cell = CellId(Grid(player["kingdomId"], player["x"], player["y"]));
		foreach (Session session in m_Sessions.Where(s => s.Cells.Contains(cell)))
		{
			session.Push("onMapCell", CellJson(cell));
		}
	}

	// A position inside a kingdom on the world grid: the kingdoms lie in a row in the order of the world's "kingdoms",
	// each the catalogue's "kingdomSize" wide (as the login's "kingdoms" tell the client).
	public (int, int) Grid(JsonNode kingdomId, JsonNode x, JsonNode y)
	{
		int column = List(World, "kingdoms").Select(k => Int(k["id"])).ToList().IndexOf(Int(kingdomId));
		return (Math.Max(0, column) * Int(Obj(World, "catalogue")["kingdomSize"]) + Int(x), Int(y));
	}

	// Map cells are squares of 10 grid tiles, with ids "x_y" (as the client's CellSubscriptionManager).
	private static string CellId((int x, int y) grid)
	{
		return Math.Floor(grid.x / 10.0) + "_" + Math.Floor(grid.y / 10.0);
	}

	// A map cell and its tiles: the players' castles and the world's "map" tiles ({kind, k, x, y, ...}), on the grid.
	private JsonObject CellJson(string cell)
	{
		IEnumerable<JsonObject> castles = Players.Select(p => new JsonObject
		{
			["kind"] = "castle", ["k"] = Int(p["kingdomId"]), ["x"] = Int(p["x"]), ["y"] = Int(p["y"]), ["owner"] = Str(p["name"]), ["ownerId"] = Int(p["id"]),
			["level"] = Int(List(p, "buildings").FirstOrDefault(b => Int(b["type"]) == 1)?["level"]), ["allianceId"] = AllianceOf(p) == null ? 0 : Int(p["allianceId"]),
			["allianceAcronym"] = AllianceOf(p) == null ? "" : "[" + Str(AllianceOf(p)["acronym"]) + "]", ["shield"] = List(p, "boosts").Any(b => Str(b["name"]) == "peaceShield")
		});
		JsonArray tiles = new JsonArray();
		foreach (JsonObject tile in castles.Concat(List(World, "map").Select(t => t.DeepClone().AsObject())))
		{
			(int x, int y) = Grid(tile["k"], tile["x"], tile["y"]);
			if (CellId((x, y)) == cell)
			{
				tile["x"] = x;
				tile["y"] = y;
				tiles.Add(tile);
			}
		}
		return new JsonObject { ["cell"] = cell, ["tiles"] = tiles };
	}
}
