// Plain stand-in for the game's server (not the real one): city routes (training, healing, research, hero
// skills and equipment, knights) and what their timers do when they end.
using System.Linq;
using System.Text.Json.Nodes;

public partial class GameServer
{
	private double Setting(string key) { return Num(Obj(World, "settings")[key]); }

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
		return Ok(new JsonObject { ["trainTimer"] = StartTimer(player, "train", Num(troop["trainTime"]) * amount, timer) });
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
			HealTroops(session.Player, troops);
			return Ok();
		}
		if (Obj(session.Player, "timers")["heal"] != null)
		{
			return Error("Healing already in progress");
		}
		return Ok(new JsonObject { ["healTimer"] = StartTimer(session.Player, "heal", Setting("healSecondsPerTroop") * total, new JsonObject { ["troops"] = troops.DeepClone() }) });
	}

	private void HealTroops(JsonObject player, JsonObject troops)
	{
		foreach (var tier in troops)
		{
			foreach (var type in tier.Value.AsObject())
			{
				AddTo(Obj(Obj(player, "injuredTroops"), tier.Key), type.Key, -Long(type.Value));
				AddTo(Obj(Obj(player, "troops"), tier.Key), type.Key, Long(type.Value));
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
		return Ok(new JsonObject { ["researchTimer"] = StartTimer(session.Player, "research", Setting("researchSecondsPerLevel") * Int(data["level"]), timer) });
	}

	[Route("instantResearh")]
	private (int, JsonNode) InstantResearch(Session session, JsonObject data)
	{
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
		return Ok(new JsonObject { ["hero"] = hero.DeepClone() });
	}

	[Route("hireKnight")]
	private (int, JsonNode) HireKnight(Session session, JsonObject data)
	{
		JsonNode knight = Obj(World, "knights")[Str(data["knightId"])];
		if (knight == null)
		{
			return Error("Unknown knight");
		}
		if (!SpendGold(session.Player, Long(knight["cost"])))
		{
			return Error("Not enough gold");
		}
		session.Player["knightId"] = Int(data["knightId"]);
		return Ok(new JsonObject { ["knightId"] = Int(data["knightId"]) });
	}

	private JsonObject Equipment(JsonObject player, int id)
	{
		return List(player, "equipment").OfType<JsonObject>().FirstOrDefault(e => Int(e["id"]) == id);
	}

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
			HealTroops(player, timer["troops"].AsObject());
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
