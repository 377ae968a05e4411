// Plain stand-in for the game's server (not the real one): alliance routes. Ranks run 1..5; 5 is the leader,
// 4 and up may manage members.
using System;
using System.Linq;
using System.Text.Json.Nodes;

public partial class GameServer
{
	private const int LeaderRank = 5;
	private const int ManagerRank = 4;

	public JsonObject AllianceJson(JsonObject alliance)
	{
		JsonObject leader = Members(alliance).OrderByDescending(m => Int(m["allianceRank"])).FirstOrDefault();
		return new JsonObject
		{
			["id"] = Int(alliance["id"]), ["name"] = Str(alliance["name"]), ["acronym"] = Str(alliance["acronym"]),
			["status"] = Str(alliance["status"]), ["giftLevel"] = Int(alliance["giftLevel"]), ["countryCode"] = Str(alliance["countryCode"]),
			["power"] = Members(alliance).Sum(m => Long(m["power"])), ["members"] = Members(alliance).Count(),
			["leaderId"] = leader == null ? 0 : Int(leader["id"]), ["leader"] = leader == null ? "" : Str(leader["name"])
		};
	}

	// A member row as AllianceMember reads it ("rank": the alliance rank).
	public JsonObject MemberJson(JsonObject player)
	{
		JsonObject alliance = AllianceOf(player);
		return new JsonObject
		{
			["id"] = Int(player["id"]), ["name"] = Str(player["name"]), ["power"] = Long(player["power"]), ["avatarId"] = Int(player["avatar"]),
			["rank"] = Int(player["allianceRank"]), ["allianceId"] = Int(player["allianceId"]), ["allianceStatus"] = alliance == null ? "" : Str(alliance["status"])
		};
	}

	// The player's alliance fields, pushed as "onRefreshAlliance" when they change.
	public JsonObject PlayerAllianceJson(JsonObject player)
	{
		JsonObject alliance = AllianceOf(player);
		return new JsonObject
		{
			["allianceId"] = alliance == null ? 0 : Int(alliance["id"]), ["allianceRank"] = Int(player["allianceRank"]),
			["allianceAcronym"] = alliance == null ? "" : Str(alliance["acronym"]), ["allianceName"] = alliance == null ? "" : Str(alliance["name"]),
			["neverBeenInAlliance"] = Bool(player["neverBeenInAlliance"]), ["invites"] = List(player, "allianceInvites").DeepClone()
		};
	}

	private void SetAlliance(JsonObject player, JsonObject alliance, int rank)
	{
		JsonObject old = AllianceOf(player);
		if (old != null)
		{
			m_Sessions.Where(s => s.Player == player).ToList().ForEach(s => s.Channels.Remove("alliance_" + Int(old["id"])));
		}
		player["allianceId"] = alliance == null ? 0 : Int(alliance["id"]);
		player["allianceRank"] = alliance == null ? 0 : rank;
		if (alliance != null)
		{
			List(player, "allianceInvites").Clear();
			if (Bool(player["neverBeenInAlliance"]))
			{
				player["neverBeenInAlliance"] = false;
				AddTo(player, "gold", Long(Obj(World, "settings")["firstAllianceGold"]));
				PushResources(player);
			}
		}
		Push(player, "onRefreshAlliance", PlayerAllianceJson(player));
	}

	private static bool SameText(JsonNode a, string b) { return string.Equals(Str(a), b, StringComparison.OrdinalIgnoreCase); }

	[Route("checkAllianceName")]
	private (int, JsonNode) CheckAllianceName(Session session, JsonObject data)
	{
		return Ok(new JsonObject { ["nameTaken"] = Alliances.Any(a => SameText(a["name"], Str(data["name"]))) });
	}

	[Route("checkAllianceAcronym")]
	private (int, JsonNode) CheckAllianceAcronym(Session session, JsonObject data)
	{
		return Ok(new JsonObject { ["acronymTaken"] = Alliances.Any(a => SameText(a["acronym"], Str(data["acronym"]))) });
	}

	[Route("createAlliance")]
	private (int, JsonNode) CreateAlliance(Session session, JsonObject data)
	{
		string name = Str(data["name"]).Trim();
		string acronym = Str(data["acronym"]).Trim();
		if (AllianceOf(session.Player) != null)
		{
			return Error("Player is already in an alliance");
		}
		if (name.Length == 0 || Alliances.Any(a => SameText(a["name"], name)))
		{
			return Error("Alliance name taken");
		}
		if (acronym.Length == 0 || Alliances.Any(a => SameText(a["acronym"], acronym)))
		{
			return Error("Alliance acronym taken");
		}
		if (!SpendGold(session.Player, Long(Obj(World, "settings")["allianceCreateGold"])))
		{
			return Error("Not enough gold");
		}
		JsonObject alliance = new JsonObject
		{
			["id"] = NextId(Alliances), ["name"] = name, ["acronym"] = acronym, ["status"] = "open", ["giftLevel"] = 1,
			["countryCode"] = Str(session.Player["countryCode"]), ["applications"] = new JsonArray(), ["invites"] = new JsonArray()
		};
		List(World, "alliances").Add(alliance);
		SetAlliance(session.Player, alliance, LeaderRank);
		return Ok(new JsonObject { ["alliance"] = AllianceJson(alliance) });
	}

	[Route("requestGetAlliance")]
	private (int, JsonNode) RequestGetAlliance(Session session, JsonObject data)
	{
		JsonObject alliance = AllianceOf(session.Player);
		return Ok(alliance == null ? new JsonObject() : new JsonObject { ["alliance"] = AllianceJson(alliance) });
	}

	[Route("requestAllianceMembers")]
	private (int, JsonNode) RequestAllianceMembers(Session session, JsonObject data)
	{
		JsonObject alliance = AllianceOf(session.Player);
		JsonArray members = new JsonArray();
		if (alliance != null)
		{
			Members(alliance).OrderByDescending(m => Int(m["allianceRank"])).ToList().ForEach(m => members.Add(MemberJson(m)));
		}
		return Ok(new JsonObject { ["members"] = members });
	}

	[Route("requestGetJoinAlliances")]
	private (int, JsonNode) RequestGetJoinAlliances(Session session, JsonObject data)
	{
		return JoinAlliances(session, "");
	}

	[Route("requestGetJoinAlliancesByName")]
	private (int, JsonNode) RequestGetJoinAlliancesByName(Session session, JsonObject data)
	{
		return JoinAlliances(session, Str(data["name"]));
	}

	private (int, JsonNode) JoinAlliances(Session session, string search)
	{
		JsonArray alliances = new JsonArray();
		foreach (JsonObject alliance in Alliances.Where(a => Int(a["id"]) != Int(session.Player["allianceId"])))
		{
			if (Str(alliance["name"]).IndexOf(search, StringComparison.OrdinalIgnoreCase) >= 0 || Str(alliance["acronym"]).IndexOf(search, StringComparison.OrdinalIgnoreCase) >= 0)
			{
				alliances.Add(AllianceJson(alliance));
			}
		}
		return Ok(new JsonObject { ["alliances"] = alliances });
	}

	[Route("requestJoinAlliance")]
	private (int, JsonNode) RequestJoinAlliance(Session session, JsonObject data)
	{
		JsonObject alliance = data["acronym"] != null ? Alliances.FirstOrDefault(a => SameText(a["acronym"], Str(data["acronym"]))) : Alliance(Int(data["allianceId"]));
		if (alliance == null)
		{
			return Error("Alliance not found");
		}
		if (AllianceOf(session.Player) != null)
		{
			return Error("Player is already in an alliance");
		}
		if (Str(alliance["status"]) != "open")
		{
			return Error("Alliance is not open");
		}
		if (Members(alliance).Count() >= Int(Obj(World, "settings")["allianceMembersMax"]))
		{
			return Error("Alliance is full");
		}
		SetAlliance(session.Player, alliance, 1);
		return Ok(new JsonObject { ["alliance"] = AllianceJson(alliance) });
	}

	// The player's side: "apply" to an alliance, "accept" or "reject" its invitation.
	[Route("alliancePlayerManagement")]
	private (int, JsonNode) AlliancePlayerManagement(Session session, JsonObject data)
	{
		JsonObject player = session.Player;
		JsonObject alliance = Alliance(Int(data["allianceId"]));
		string action = Str(data["action"]);
		if (alliance == null)
		{
			return Error("Alliance not found");
		}
		if (action == "reject")
		{
			RemoveId(List(player, "allianceInvites"), Int(alliance["id"]));
			return Ok();
		}
		if (AllianceOf(player) != null)
		{
			return Error("Player is already in an alliance");
		}
		if (action == "apply")
		{
			JsonArray applications = List(alliance, "applications");
			if (applications.Count >= Int(Obj(World, "settings")["allianceApplicationsMax"]))
			{
				return Error("cannot apply due to alliance applications list full");
			}
			RemoveId(applications, Int(player["id"]));
			applications.Add(Int(player["id"]));
			return Ok();
		}
		if (action == "accept" && List(player, "allianceInvites").Any(i => Int(i) == Int(alliance["id"])))
		{
			SetAlliance(player, alliance, 1);
			return Ok(new JsonObject { ["alliance"] = AllianceJson(alliance) });
		}
		return Error("Unknown action " + action);
	}

	// The alliance's side: "invite" a player, "accept" or "reject" a player's application.
	[Route("allianceMemberManagement")]
	private (int, JsonNode) AllianceMemberManagement(Session session, JsonObject data)
	{
		JsonObject alliance = AllianceOf(session.Player);
		JsonObject player = Player(Int(data["userId"]));
		string action = Str(data["action"]);
		if (alliance == null || Int(session.Player["allianceRank"]) < ManagerRank)
		{
			return Error("Not allowed");
		}
		if (player == null)
		{
			return Error("Player not found");
		}
		if (action == "reject")
		{
			RemoveId(List(alliance, "applications"), Int(player["id"]));
			return Ok();
		}
		if (AllianceOf(player) != null)
		{
			return Error("Player is already in an alliance");
		}
		if (action == "invite")
		{
			RemoveId(List(player, "allianceInvites"), Int(alliance["id"]));
			List(player, "allianceInvites").Add(Int(alliance["id"]));
			Push(player, "onRefreshAlliance", PlayerAllianceJson(player));
			return Ok();
		}
		if (action == "accept" && List(alliance, "applications").Any(i => Int(i) == Int(player["id"])))
		{
			RemoveId(List(alliance, "applications"), Int(player["id"]));
			SetAlliance(player, alliance, 1);
			return Ok();
		}
		return Error("Unknown action " + action);
	}

	private static void RemoveId(JsonArray list, int id)
	{
		foreach (JsonNode item in list.Where(i => Int(i) == id).ToList())
		{
			list.Remove(item);
		}
	}

	// The member the requester may manage: same alliance, lower rank.
	private JsonObject ManagedMember(Session session, JsonObject data)
	{
		JsonObject member = Player(Int(data["userId"]));
		bool allowed = member != null && member != session.Player && AllianceOf(session.Player) != null
			&& Int(member["allianceId"]) == Int(session.Player["allianceId"])
			&& Int(session.Player["allianceRank"]) >= ManagerRank && Int(member["allianceRank"]) < Int(session.Player["allianceRank"]);
		return allowed ? member : null;
	}

	[Route("kickAllianceMember")]
	private (int, JsonNode) KickAllianceMember(Session session, JsonObject data)
	{
		JsonObject member = ManagedMember(session, data);
		if (member == null)
		{
			return Error("Not allowed");
		}
		SetAlliance(member, null, 0);
		return Ok();
	}

	[Route("setAllianceUserRank")]
	private (int, JsonNode) SetAllianceUserRank(Session session, JsonObject data)
	{
		JsonObject member = ManagedMember(session, data);
		int rank = Int(data["rank"]);
		if (member == null || rank < 1 || rank >= Int(session.Player["allianceRank"]))
		{
			return Error("Not allowed");
		}
		member["allianceRank"] = rank;
		Push(member, "onRefreshAlliance", PlayerAllianceJson(member));
		return Ok();
	}

	[Route("leaveAlliance")]
	private (int, JsonNode) LeaveAlliance(Session session, JsonObject data)
	{
		JsonObject alliance = AllianceOf(session.Player);
		if (alliance == null)
		{
			return Error("Player is not in an alliance");
		}
		// The king holds his kingdom's wonder for the alliance ("kingId" of a kingdom).
		if (List(World, "kingdoms").Any(k => Int(k["kingId"]) == Int(session.Player["id"])))
		{
			return Error("King cannot leave alliance");
		}
		bool wasLeader = Int(session.Player["allianceRank"]) == LeaderRank;
		SetAlliance(session.Player, null, 0);
		JsonObject heir = Members(alliance).OrderByDescending(m => Int(m["allianceRank"])).FirstOrDefault();
		if (heir == null)
		{
			List(World, "alliances").Remove(alliance);
		}
		else if (wasLeader)
		{
			heir["allianceRank"] = LeaderRank;
			Push(heir, "onRefreshAlliance", PlayerAllianceJson(heir));
		}
		return Ok();
	}

	[Route("requestPlayersByPower")]
	private (int, JsonNode) RequestPlayersByPower(Session session, JsonObject data)
	{
		JsonArray rows = new JsonArray();
		int rank = 0;
		foreach (JsonObject player in Players.OrderByDescending(p => Long(p["power"])))
		{
			JsonObject alliance = AllianceOf(player);
			rows.Add(new JsonObject
			{
				["id"] = Int(player["id"]), ["name"] = Str(player["name"]), ["power"] = Long(player["power"]), ["avatarId"] = Int(player["avatar"]),
				["rank"] = ++rank, ["allianceId"] = alliance == null ? 0 : Int(alliance["id"]),
				["allianceAcronym"] = alliance == null ? "" : Str(alliance["acronym"]), ["allianceStatus"] = alliance == null ? "" : Str(alliance["status"])
			});
		}
		return Ok(new JsonObject { ["rows"] = rows });
	}
}
