// Plain stand-in for the game's server (not the real one): city routes (training, healing, research, hero
// skills and equipment, knights) and what their timers do when they end.
using System.Linq;
using System.Text.Json.Nodes;

public partial class GameServer
{
	private double Setting(string key) { return Num(Obj(World, "settings")[key]); }

	// A time in seconds shortened by a speed bonus of the catalogue's "bonuses" (percent by bonus type, as the client
	// has them): 100 s with 25% take 80 s.
	private long SpedUp(double seconds, int bonusType)
	{
		return (long)System.Math.Ceiling(seconds / (1 + Num(Obj(Obj(World, "catalogue"), "bonuses")[bonusType.ToString()]) / 100));
	}

	// A research level's time (the catalogue's requirements.research, else researchSecondsPerLevel a level) with the
	// research speed bonus.
	private long ResearchSeconds(int type, int level)
	{
		JsonNode time = Obj(Obj(Obj(World, "catalogue"), "requirements"), "research")[type.ToString()]?[level.ToString()]?["time"];
		return SpedUp(time != null ? Num(time) : Setting("researchSecondsPerLevel") * level, ResearchSpeedBonus);
	}

	private const int TrainingSpeedBonus = 19;
	private const int ResearchSpeedBonus = 28;

	// Takes the troops' resources (the catalogue's "troopTypes") and trains them in the troop type's time.
	[Route("train")]
	private (int, JsonNode) Train(Session session, JsonObject data)
	{
		JsonObject player = session.Player;
		long amount = Long(data["amount"]);
		JsonNode troop = List(Obj(World, "catalogue"), "troopTypes").FirstOrDefault(t => Int(t["tier"]) == Int(data["tier"]) && Int(t["type"]) == Int(data["type"]));
		if (troop == null || amount < 1)
		{
			return Error("Unknown troop");
		}
		if (Obj(player, "timers")["train"] != null)
		{
			return Error("Training already in progress");
		}
		JsonObject cost = troop["resources"] as JsonObject ?? new JsonObject();
		if (cost.Any(c => Long(c.Value) * amount > Long(Obj(player, "resources")[c.Key])))
		{
			return Error("Not enough resources");
		}
		foreach (var resource in cost)
		{
			AddTo(Obj(player, "resources"), resource.Key, -Long(resource.Value) * amount);
		}
		PushResources(player);
		JsonObject timer = new JsonObject { ["tier"] = Int(data["tier"]), ["type"] = Int(data["type"]), ["amount"] = amount };
		return Ok(new JsonObject { ["trainTimer"] = StartTimer(player, "train", SpedUp(Num(troop["trainTime"]) * amount, TrainingSpeedBonus), timer) });
	}

	[Route("startHeal")]
	private (int, JsonNode) StartHeal(Session session, JsonObject data)
	{
		JsonObject troops = data["troops"] as JsonObject ?? new JsonObject();
		JsonObject injured = Obj(session.Player, "injuredTroops");
		long total = 0;
		foreach (var tier in troops)
		{
			foreach (var type in tier.Value.AsObject())
			{
				if (Long(type.Value) > Long(Obj(injured, tier.Key)[type.Key]))
				{
					return Error("Not enough injured troops");
				}
				total += Long(type.Value);
			}
		}
		if (Bool(data["instantHeal"]))
		{
			HealTroops(session.Player, troops, true, true);
			return Ok();
		}
		if (Obj(session.Player, "timers")["heal"] != null)
		{
			return Error("Healing already in progress");
		}
		HealTroops(session.Player, troops, true, false);
		return Ok(new JsonObject { ["healTimer"] = StartTimer(session.Player, "heal", Setting("healSecondsPerTroop") * total, new JsonObject { ["troops"] = troops.DeepClone() }) });
	}

	// The troops leave the wounded when their heal starts and join the troops when it ends.
	private void HealTroops(JsonObject player, JsonObject troops, bool fromWounded, bool toTroops)
	{
		foreach (var tier in troops)
		{
			foreach (var type in tier.Value.AsObject())
			{
				if (fromWounded)
				{
					AddTo(Obj(Obj(player, "injuredTroops"), tier.Key), type.Key, -Long(type.Value));
				}
				if (toTroops)
				{
					AddTo(Obj(Obj(player, "troops"), tier.Key), type.Key, Long(type.Value));
				}
			}
		}
		PushTroops(player);
	}

	private void PushTroops(JsonObject player)
	{
		Push(player, "onRefreshTroops", new JsonObject { ["troops"] = player["troops"].DeepClone(), ["injuredTroops"] = Obj(player, "injuredTroops").DeepClone() });
	}

	public void PushResources(JsonObject player)
	{
		Push(player, "onRefreshResources", new JsonObject { ["gold"] = Long(player["gold"]), ["resources"] = Obj(player, "resources").DeepClone() });
	}

	[Route("research")]
	private (int, JsonNode) Research(Session session, JsonObject data)
	{
		if (Obj(session.Player, "timers")["research"] != null)
		{
			return Error("Research already in progress");
		}
		JsonObject timer = new JsonObject { ["researchType"] = Int(data["researchType"]), ["level"] = Int(data["level"]) };
		return Ok(new JsonObject { ["researchTimer"] = StartTimer(session.Player, "research", ResearchSeconds(Int(data["researchType"]), Int(data["level"])), timer) });
	}

	// The gold buys the research's time, which the client sends as it reckons it.
	[Route("instantResearh")]
	private (int, JsonNode) InstantResearch(Session session, JsonObject data)
	{
		if (Long(data["realTime"]) != ResearchSeconds(Int(data["researchType"]), Int(data["level"])))
		{
			return Error("Wrong research time");
		}
		if (!SpendGold(session.Player, Long(data["goldCost"])))
		{
			return Error("Not enough gold");
		}
		SetResearch(session.Player, Int(data["researchType"]), Int(data["level"]));
		return Ok();
	}

	private void SetResearch(JsonObject player, int type, int level)
	{
		Obj(player, "researches")[type.ToString()] = level;
		Push(player, "onRefreshResearches", player["researches"]);
	}

	// Takes gold when the player has enough and tells the client the new amount.
	public bool SpendGold(JsonObject player, long amount)
	{
		if (Long(player["gold"]) < amount)
		{
			return false;
		}
		if (amount != 0)
		{
			AddTo(player, "gold", -amount);
			PushResources(player);
		}
		return true;
	}

	[Route("addSkillPoints")]
	private (int, JsonNode) AddSkillPoints(Session session, JsonObject data)
	{
		JsonObject hero = Obj(session.Player, "hero");
		JsonObject points = data["skillPoints"] as JsonObject ?? new JsonObject();
		long total = points.Sum(p => Long(p.Value));
		if (total > Long(hero["sp"]))
		{
			return Error("Not enough skill points");
		}
		foreach (var point in points)
		{
			AddTo(Obj(hero, "skills"), point.Key, Long(point.Value));
		}
		AddTo(hero, "sp", -total);
		Push(session.Player, "onRefreshHero", hero.DeepClone());
		return Ok(new JsonObject { ["hero"] = hero.DeepClone() });
	}

	// XP counts within the lord's level; reaching the next level's "requiredXp" (catalogue "heroLevels") raises the
	// level with that level's rewards (skill points, power). The client is told the lord's new state.
	public void AddHeroXp(JsonObject player, long xp)
	{
		JsonObject hero = Obj(player, "hero");
		JsonObject levels = Obj(Obj(World, "catalogue"), "heroLevels");
		AddTo(hero, "xp", xp);
		JsonNode next;
		while ((next = levels[(Int(hero["level"]) + 1).ToString()]) != null && Long(hero["xp"]) >= Long(next["requiredXp"]))
		{
			AddTo(hero, "xp", -Long(next["requiredXp"]));
			AddTo(hero, "level", 1);
			AddTo(hero, "sp", Long(next["rewards"]?["sp"]));
			AddTo(player, "power", Long(next["rewards"]?["power"]));
		}
		Push(player, "onRefreshHero", hero.DeepClone());
	}

	// One knight (the world's "knights", duration in minutes) at a time; the hire is the player's "knight" timer.
	[Route("hireKnight")]
	private (int, JsonNode) HireKnight(Session session, JsonObject data)
	{
		JsonNode knight = Obj(World, "knights")[Str(data["knightId"])];
		if (knight == null || Obj(session.Player, "timers")["knight"] != null)
		{
			return Error(knight == null ? "Unknown knight" : "A knight is already hired");
		}
		if (!SpendGold(session.Player, Long(knight["cost"])))
		{
			return Error("Not enough gold");
		}
		return Ok(new JsonObject { ["knightTimer"] = StartTimer(session.Player, "knight", Num(knight["duration"]) * 60, new JsonObject { ["knightId"] = Int(data["knightId"]) }) });
	}

	private JsonObject Equipment(JsonObject player, int id)
	{
		return List(player, "equipment").OfType<JsonObject>().FirstOrDefault(e => Int(e["id"]) == id);
	}

	// The catalogue's definition of an equipment item: {id, type, levels: {"level": {requirements, silver, ...}}}.
	private JsonNode EquipmentDefinition(int id)
	{
		return List(Obj(World, "catalogue"), "equipmentItems").FirstOrDefault(e => Int(e["id"]) == id);
	}

	// The next level takes its "requirements" (items of the same equipment) and its "silver".
	[Route("upgradeEquipment")]
	private (int, JsonNode) UpgradeEquipment(Session session, JsonObject data)
	{
		JsonObject equipment = Equipment(session.Player, Int(data["equipmentType"]));
		if (equipment == null)
		{
			return Error("Equipment not owned");
		}
		if (Obj(session.Player, "timers")["upgradeEquipment"] != null)
		{
			return Error("Upgrade already in progress");
		}
		JsonNode next = EquipmentDefinition(Int(equipment["id"]))?["levels"]?[(Int(equipment["level"]) + 1).ToString()];
		JsonObject resources = Obj(session.Player, "resources");
		if (next == null || Long(equipment["items"]) < Long(next["requirements"]) || Long(resources["silver"]) < Long(next["silver"]))
		{
			return Error("Upgrade not available");
		}
		AddTo(equipment, "items", -Long(next["requirements"]));
		AddTo(resources, "silver", -Long(next["silver"]));
		PushResources(session.Player);
		JsonObject timer = new JsonObject
		{
			["details"] = new JsonObject { ["id"] = Int(equipment["id"]), ["level"] = Int(equipment["level"]) + 1 },
			["helps_requested"] = 0,
			["helps_received"] = 0
		};
		return Ok(new JsonObject { ["upgradeEquipmentTimer"] = StartTimer(session.Player, "upgradeEquipment", Setting("equipmentUpgradeSeconds"), timer) });
	}

	[Route("equipEquipment")]
	private (int, JsonNode) EquipEquipment(Session session, JsonObject data)
	{
		return SetEquipped(session.Player, data, true);
	}

	[Route("unequipEquipment")]
	private (int, JsonNode) UnequipEquipment(Session session, JsonObject data)
	{
		return SetEquipped(session.Player, data, false);
	}

	private (int, JsonNode) SetEquipped(JsonObject player, JsonObject data, bool equipped)
	{
		JsonObject equipment = Equipment(player, Int(data["equipmentType"]));
		if (equipment == null)
		{
			return Error("Equipment not owned");
		}
		// One item of a type is worn in a slot: equipping takes off the other one.
		foreach (JsonObject other in List(player, "equipment").OfType<JsonObject>().Where(e => equipped && e != equipment && Int(e["slotId"]) == Int(data["slotId"])
			&& Str(EquipmentDefinition(Int(e["id"]))?["type"]) == Str(EquipmentDefinition(Int(equipment["id"]))?["type"])))
		{
			other["equipped"] = false;
		}
		equipment["equipped"] = equipped;
		equipment["slotId"] = Int(data["slotId"]);
		return Ok();
	}

	// What a timer does when it ends.
	private void FinishTimer(JsonObject player, string kind, JsonObject timer)
	{
		if (kind == "train")
		{
			AddTo(Obj(Obj(player, "troops"), Str(timer["tier"])), Str(timer["type"]), Long(timer["amount"]));
			PushTroops(player);
		}
		else if (kind == "heal")
		{
			HealTroops(player, timer["troops"].AsObject(), false, true);
		}
		else if (kind == "research")
		{
			SetResearch(player, Int(timer["researchType"]), Int(timer["level"]));
		}
		else if (kind == "upgradeEquipment")
		{
			JsonObject equipment = Equipment(player, Int(timer["details"]["id"]));
			equipment["level"] = Int(timer["details"]["level"]);
			Push(player, "onFinishEquipmentTimer", timer["details"]);
			Push(player, "onRefreshEquipment", equipment);
		}
		else if (kind.StartsWith("march_"))
		{
			FinishMarch(player, timer);
		}
	}
}
