// Plain stand-in for the game's server (not the real one): help requests, the free speed-up, city quests,
// leaderboards, rallies, and the timer pushes: "onRefreshTimer" {kind, timer} when a timer starts or changes,
// "onFinishTimer" {kind, building} when it ends.
using System.Collections.Generic;
using System.Linq;
using System.Text.Json.Nodes;

public partial class GameServer
{
	private const int RallyStartType = 10;

	// Call when a timer of the player starts or changes.
	public void PushTimer(JsonObject player, string kind)
	{
		Push(player, "onRefreshTimer", new JsonObject { ["kind"] = kind, ["timer"] = TimerJson(Obj(player, "timers")[kind]) });
	}

	// Call when a timer has ended (after FinishTimer); a building's upgrade is applied here.
	public JsonObject TimerEnded(JsonObject player, string kind, JsonObject timer)
	{
		JsonObject data = new JsonObject { ["kind"] = kind };
		if (kind == "upgradeBuilding")
		{
			JsonObject building = List(player, "buildings").OfType<JsonObject>().FirstOrDefault(b => Int(b["tileId"]) == Int(timer["tile"]));
			if (building == null)
			{
				building = new JsonObject { ["tileId"] = Int(timer["tile"]), ["type"] = Int(timer["type"]) };
				List(player, "buildings").Add(building);
			}
			building["level"] = Int(timer["level"]);
			data["building"] = BuildingJson(building);
		}
		Push(player, "onFinishTimer", data);
		return data;
	}

	// The world's city quests the player has not collected; "completedQuests" holds the ones done.
	private JsonArray QuestsJson(JsonObject player)
	{
		return new JsonArray(List(World, "quests").Where(q => !List(player, "collectedQuests").Any(id => Int(id) == Int(q["id"]))).Select(q =>
		{
			JsonObject quest = q.DeepClone().AsObject();
			quest["completed"] = List(player, "completedQuests").Any(id => Int(id) == Int(q["id"]));
			return (JsonNode)quest;
		}).ToArray());
	}

	// The running tasks of the alliance's members that asked for help.
	private JsonArray HelpRequestsJson(JsonObject alliance)
	{
		JsonArray requests = new JsonArray();
		foreach (JsonObject member in alliance == null ? Enumerable.Empty<JsonObject>() : Members(alliance))
		{
			foreach (var timer in Obj(member, "timers").Where(t => Int(t.Value["helps_requested"]) > 0))
			{
				requests.Add(new JsonObject
				{
					["userId"] = Int(member["id"]), ["playerName"] = Str(member["name"]), ["type"] = timer.Key,
					["level"] = Int(timer.Value["level"] ?? timer.Value["details"]?["level"]),
					["helps_requested"] = Int(timer.Value["helps_requested"]), ["helps_received"] = Int(timer.Value["helps_received"])
				});
			}
		}
		return requests;
	}

	[Route("requestHelp")]
	private (int, JsonNode) RequestHelp(Session session, JsonObject data)
	{
		JsonObject alliance = AllianceOf(session.Player);
		JsonNode timer = Obj(session.Player, "timers")[Str(data["type"])];
		if (timer == null || alliance == null)
		{
			return Error(timer == null ? "No such task" : "Not in an alliance");
		}
		timer["helps_requested"] = 1;
		timer["helps_received"] = Int(timer["helps_received"]);
		foreach (JsonObject member in Members(alliance))
		{
			Push(member, "onRefreshHelpRequests", new JsonObject { ["helpRequests"] = HelpRequestsJson(alliance) });
		}
		return Ok();
	}

	// Ends a building's upgrade once its time left is within the free minutes.
	[Route("useFreeSpeedUp")]
	private (int, JsonNode) UseFreeSpeedUp(Session session, JsonObject data)
	{
		string kind = Str(data["type"]);
		JsonNode timer = Obj(session.Player, "timers")[kind];
		if (timer == null || Num(timer["ends"]) - Now > Setting("freeSpeedUpSeconds"))
		{
			return Error("No free speed-up");
		}
		Obj(session.Player, "timers").Remove(kind);
		return Ok(TimerEnded(session.Player, kind, timer.AsObject()));
	}

	// Gives a completed quest's rewards and answers the quests left.
	[Route("collectCityQuest")]
	private (int, JsonNode) CollectCityQuest(Session session, JsonObject data)
	{
		JsonObject player = session.Player;
		JsonNode quest = QuestsJson(player).FirstOrDefault(q => Int(q["id"]) == Int(data["questId"]));
		if (quest == null || !Bool(quest["completed"]))
		{
			return Error("Quest not completed");
		}
		List(player, "collectedQuests").Add(Int(quest["id"]));
		foreach (var reward in quest["rewards"] as JsonObject ?? new JsonObject())
		{
			if (reward.Key == "power")
			{
				AddTo(player, "power", Long(reward.Value));
			}
			else if (reward.Key == "xp")
			{
				// An active lord XP booster adds its percent, as the quest's details show it.
				JsonNode booster = List(player, "boosts").FirstOrDefault(b => Str(b["name"]) == "lordXpBooster");
				AddHeroXp(player, Long(reward.Value) + (booster == null ? 0 : (int)(Long(reward.Value) * (float)Num(booster["value"]) / 100f)));
			}
			else
			{
				AddTo(Obj(player, "resources"), reward.Key, Long(reward.Value));
			}
		}
		PushResources(player);
		return Ok(new JsonObject { ["quests"] = QuestsJson(player) });
	}

	// Rows as AllianceMember reads them, best first; "power" holds the ranked value (power or kills).
	private JsonArray LeaderboardRows(string type, string forWho)
	{
		string stat = type.ToLowerInvariant();
		IEnumerable<JsonObject> rows = forWho == "Alliances"
			? Alliances.Select(a => new JsonObject
			{
				["id"] = Int(a["id"]), ["allianceId"] = Int(a["id"]), ["name"] = "<" + Str(a["acronym"]) + ">" + Str(a["name"]),
				["allianceStatus"] = Str(a["status"]), ["power"] = Members(a).Sum(p => Long(p[stat]))
			})
			: Players.Select(p => new JsonObject
			{
				["id"] = Int(p["id"]), ["name"] = (AllianceOf(p) == null ? "" : "<" + Str(AllianceOf(p)["acronym"]) + ">") + Str(p["name"]),
				["avatarId"] = Int(p["avatar"]), ["allianceId"] = Int(p["allianceId"]), ["allianceStatus"] = AllianceOf(p) == null ? "" : Str(AllianceOf(p)["status"]),
				["power"] = Long(p[stat])
			});
		int rank = 0;
		return new JsonArray(rows.OrderByDescending(r => Long(r["power"])).Select(r => { r["rank"] = ++rank; return (JsonNode)r; }).ToArray());
	}

	[Route("getLeaderboard")]
	private (int, JsonNode) GetLeaderboard(Session session, JsonObject data)
	{
		return Ok(new JsonObject { ["rows"] = LeaderboardRows(Str(data["type"]), Str(data["for"])) });
	}

	// The first row of each leaderboard, e.g. "PowerPlayers".
	[Route("getLeaderboardsLeaders")]
	private (int, JsonNode) GetLeaderboardsLeaders(Session session, JsonObject data)
	{
		JsonObject leaders = new JsonObject();
		foreach (string type in new[] { "Power", "Kills" })
		{
			foreach (string forWho in new[] { "Players", "Alliances" })
			{
				leaders[type + forWho] = LeaderboardRows(type, forWho).FirstOrDefault()?.DeepClone();
			}
		}
		return Ok(new JsonObject { ["leaders"] = leaders });
	}

	// A rally is a march of type RallyStart that waits "rallyTime" seconds; one at a time.
	[Route("startRally")]
	private (int, JsonNode) StartRally(Session session, JsonObject data)
	{
		if (Obj(session.Player, "timers").Any(t => t.Key.StartsWith("march_") && Int(t.Value["type"]) == RallyStartType))
		{
			return Error("ER_DUP_ENTRY");
		}
		data["type"] = RallyStartType;
		data["marchTime"] = Num(data["rallyTime"]);
		return StartMarch(session, data);
	}
}
