// Plain stand-in for the game's server (not the real one): the login route, which starts a client's session.
//
// Request data: {"deviceId"} (the device's own player; a new device gets a new player), with {"email", "password"}
// the account's player (the device then opens it), and "language".
// Reply (read by GameManager.SetGameData; a key the client lacks reads as empty):
//   user           {id, name, avatar, power, countryCode, allianceId, allianceAcronym, allianceRank,
//                   neverBeenInAlliance, k (kingdom id), x, y, facebookLinked, googlePlayLinked}
//   kingdoms       {size, list: [{id, displayId, name, col, row}]}
//   landmarks      [{k, id, coordinates: {x, y}}] of the player's kingdom (the world's "landmarks")
//   events         [{id, type: "solo"|"alliance"|"kvk", name, otherKingdom (kvk)}] running (the world's "events")
//   serverTime     seconds since 1970 (UTC)
//   videoAdsMinTimer  seconds left under which a video ad may speed a task up (settings' videoAdSpeedupSeconds)
//   gold, resources {food, wood, stone, iron, silver}
//   troops         {"tier": {"type": count}}          troopTypes [{tier, type, upkeep, speed, load, trainTime, resources}]
//   trainCapacity, marchSize, bonuses {"bonus type": value}, requirements {construction, research}
//   buildings      [{tile, type, level}]  (tile: index of the city tile)
//   researches     {"research type": level}           boosts [{name, value, timeLeft}]
//   knights        {"id": {position, available, name, bonusType, bonusValue, duration, cost}}
//   items          {details: {"id": catalogue entry}, store: {"id": gold}, allianceStore, blackMarket, owned: {"id": count}}
//   hero           {level, xp, sp, skills, status, stamina: {amount, capacity, regenPerHour}}
//   heroLevels, heroSkills (HeroHandler tables), equipmentItems [definitions], equipment [{id, level, items, equipped, slotId}]
//   heroPresets    [{type: "skills"|"equipment", slot, name, preset: {"id": value}}]
//   marchPresets   {"slot": {type, name, slot, preset: {troops, hero}}}
//   blockedUsers   [{id, name, allianceAcronym}]       bookmarks [{slot, coordinates, avatar, name}]
//   unreadMessages count of unread mail                fbGoldReceived [{id, senderId (Facebook id), expireAt}]
//   dailyReward    {available, day, rewardDay, daysInARow}   dailyRewards [{day, itemId}]   secretGift {itemId, amount}   showRateMyApp
//   storePacks     [store packs]      promosDisplayMode (2: the promo pack pops up at every start)   quests [{id, completed, requirements, rewards}]
//   timers         {"train"|"heal"|"research"|"upgradeBuilding"|"upgradeEquipment"|"march_<id>"|"knight": {time_left, real_time, ...}}
//   helpRequests   [{userId, playerName, type, level, helps_requested, helps_received}] of the player's alliance
// The fixed tables (troopTypes, requirements, items' catalogue, hero tables, equipment, store packs, sizes) come
// from the world's "catalogue".
using System.Collections.Generic;
using System.Linq;
using System.Text.Json.Nodes;

public partial class GameServer
{
	[Route("login", Anonymous = true)]
	private (int, JsonNode) Login(Session session, JsonObject data)
	{
		JsonObject player;
		string deviceId = Str(data["deviceId"]);
		if (data["email"] != null)
		{
			player = Players.FirstOrDefault(p => SameText(p["email"], Str(data["email"])) && Str(p["password"]) == Str(data["password"]));
			if (player == null)
			{
				return Error("Wrong email or password");
			}
			// The device now opens the account's player (its player before is left without a device).
			foreach (JsonObject other in Players.Where(p => deviceId.Length > 0 && Str(p["deviceId"]) == deviceId))
			{
				other["deviceId"] = "";
			}
			player["deviceId"] = deviceId;
		}
		else
		{
			player = Players.FirstOrDefault(p => deviceId.Length > 0 && Str(p["deviceId"]) == deviceId);
			if (player == null)
			{
				player = CreatePlayer(null);
				player["deviceId"] = deviceId;
			}
		}
		if (data["language"] != null)
		{
			player["language"] = Str(data["language"]);
		}
		session.Player = player;
		session.Channels.Clear();
		return Ok(LoginJson(player));
	}

	private JsonObject LoginJson(JsonObject player)
	{
		JsonObject alliance = AllianceOf(player);
		JsonObject reply = (World["catalogue"]?.DeepClone() as JsonObject) ?? new JsonObject();
		JsonObject items = Obj(reply, "items");
		// An item used up stays in the player's list with 0, which the client would count as owned.
		items["owned"] = new JsonObject(Obj(player, "items").Where(i => Long(i.Value) > 0).Select(i => KeyValuePair.Create(i.Key, i.Value.DeepClone())));
		JsonObject hero = Obj(player, "hero").DeepClone().AsObject();
		hero["stamina"] = reply["stamina"]?.DeepClone();
		int column = 0;

		reply["user"] = new JsonObject
		{
			["id"] = Int(player["id"]), ["name"] = Str(player["name"]), ["avatar"] = Int(player["avatar"]), ["power"] = Long(player["power"]),
			["countryCode"] = Str(player["countryCode"]), ["allianceId"] = alliance == null ? 0 : Int(alliance["id"]),
			["allianceAcronym"] = alliance == null ? "" : Str(alliance["acronym"]), ["allianceRank"] = Int(player["allianceRank"]),
			["neverBeenInAlliance"] = Bool(player["neverBeenInAlliance"]), ["k"] = Int(player["kingdomId"]), ["x"] = Int(player["x"]), ["y"] = Int(player["y"]),
			["facebookLinked"] = Str(player["facebookId"]).Length > 0, ["googlePlayLinked"] = Str(player["googlePlayId"]).Length > 0
		};
		reply["kingdoms"] = new JsonObject
		{
			["size"] = Int(reply["kingdomSize"]),
			["list"] = new JsonArray(List(World, "kingdoms").Select(k => (JsonNode)new JsonObject { ["id"] = Int(k["id"]), ["displayId"] = Int(k["id"]), ["name"] = Str(k["name"]), ["col"] = column++, ["row"] = 0 }).ToArray())
		};
		reply["landmarks"] = new JsonArray(List(World, "landmarks").Where(l => Int(l["k"]) == Int(player["kingdomId"])).Select(l => l.DeepClone()).ToArray());
		reply["events"] = List(World, "events").DeepClone();
		reply["serverTime"] = Now;
		reply["videoAdsMinTimer"] = Setting("videoAdSpeedupSeconds");
		reply["gold"] = Long(player["gold"]);
		reply["resources"] = Obj(player, "resources").DeepClone();
		reply["troops"] = Obj(player, "troops").DeepClone();
		reply["buildings"] = new JsonArray(List(player, "buildings").Select(b => (JsonNode)BuildingJson(b.AsObject())).ToArray());
		reply["researches"] = Obj(player, "researches").DeepClone();
		reply["boosts"] = List(player, "boosts").DeepClone();
		reply["knights"] = Obj(World, "knights").DeepClone();
		reply["hero"] = hero;
		reply["equipment"] = List(player, "equipment").DeepClone();
		reply["heroPresets"] = new JsonArray(List(player, "heroPresets").Select(p => (JsonNode)new JsonObject
		{
			["type"] = Str(p["type"]), ["slot"] = Int(p["slot"]), ["name"] = Str(p["name"]), ["preset"] = p["preset"]?.DeepClone()
		}).ToArray());
		JsonObject marchPresets = new JsonObject();
		foreach (var preset in Obj(player, "marchPresets"))
		{
			marchPresets[preset.Key] = new JsonObject
			{
				["type"] = Str(preset.Value["type"]), ["name"] = Str(preset.Value["name"]), ["slot"] = Int(preset.Key),
				["preset"] = new JsonObject { ["troops"] = preset.Value["troops"]?.DeepClone(), ["hero"] = Bool(preset.Value["lordActive"]) ? 1 : 0 }
			};
		}
		reply["marchPresets"] = marchPresets;
		reply["blockedUsers"] = new JsonArray(List(player, "blockedUsers").Select(id => Player(Int(id))).Where(p => p != null).Select(p => (JsonNode)new JsonObject
		{
			["id"] = Int(p["id"]), ["name"] = Str(p["name"]), ["allianceAcronym"] = AllianceOf(p) == null ? "" : Str(AllianceOf(p)["acronym"])
		}).ToArray());
		reply["bookmarks"] = List(player, "bookmarks").DeepClone();
		reply["unreadMessages"] = UnreadMessages(player);
		reply["fbGoldReceived"] = List(player, "fbGoldReceived").DeepClone();
		reply["dailyReward"] = DailyRewardJson(player);
		reply["dailyRewards"] = List(World, "dailyRewards").DeepClone();
		reply["secretGift"] = Obj(player, "secretGift").DeepClone();
		reply["showRateMyApp"] = Bool(player["showRateMyApp"]);
		reply["promosDisplayMode"] = (int)Setting("promosDisplayMode");
		reply["quests"] = QuestsJson(player);
		JsonObject timers = new JsonObject();
		foreach (var timer in Obj(player, "timers"))
		{
			timers[timer.Key] = TimerJson(timer.Value);
		}
		reply["timers"] = timers;
		reply["helpRequests"] = HelpRequestsJson(alliance);
		return reply;
	}

	private static JsonObject BuildingJson(JsonObject building)
	{
		return new JsonObject { ["tile"] = Int(building["tileId"]), ["type"] = Int(building["type"]), ["level"] = Int(building["level"]) };
	}
}
