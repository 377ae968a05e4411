// Plain stand-in for the game's server (not the real one): kingdom map routes. A march takes its troops (or
// resources) out of the city until its time is up, then brings them back; no battles are fought.
using System.Linq;
using System.Text.Json.Nodes;

public partial class GameServer
{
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
		// One march per target for the types in settings "singleMarchTypes" (March.Type numbers of reinforce, rally join).
		if (List(Obj(World, "settings"), "singleMarchTypes").Any(t => Int(t) == marchType) && Obj(player, "timers").Any(t => t.Key.StartsWith("march_") && Int(t.Value["type"]) == marchType && Int(t.Value["x"]) == x && Int(t.Value["y"]) == y))
		{
			return Error("ER_DUP_ENTRY");
		}

		MoveTroops(player, troops, resources, -1);
		int id = Obj(player, "timers").Where(t => t.Key.StartsWith("march_")).Select(t => Int(t.Value["id"])).DefaultIfEmpty(0).Max() + 1;
		JsonObject march = new JsonObject
		{
			["id"] = id, ["type"] = marchType, ["x"] = x, ["y"] = y, ["useHero"] = Bool(data["useHero"]),
			["troops"] = troops.DeepClone(), ["resources"] = resources.DeepClone()
		};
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

	// The march is over: its troops are home again (traded resources stay with the target).
	private void FinishMarch(JsonObject player, JsonObject march)
	{
		MoveTroops(player, march["troops"].AsObject(), new JsonObject(), 1);
	}

	[Route("subscribeOnMapZone")]
	private (int, JsonNode) SubscribeOnMapZone(Session session, JsonObject data)
	{
		foreach (JsonNode cell in data["cells"] as JsonArray ?? new JsonArray())
		{
			session.Cells.Add(Str(cell));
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
}
