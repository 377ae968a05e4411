// Plain stand-in for the game's server (not the real one): the player's own settings and rewards (profile,
// blocked players, bookmarks, presets, daily reward, secret gift, quests, FAQ, logs, video ads).
using System;
using System.Linq;
using System.Text.Json.Nodes;

public partial class GameServer
{
	[Route("changePlayerAvatar")]
	private (int, JsonNode) ChangePlayerAvatar(Session session, JsonObject data)
	{
		int avatar = Int(data["avatarType"]);
		if (avatar < 1 || avatar > Setting("avatars"))
		{
			return Error("Unknown avatar");
		}
		session.Player["avatar"] = avatar;
		return Ok();
	}

	[Route("setUserName")]
	private (int, JsonNode) SetUserName(Session session, JsonObject data)
	{
		string name = Str(data["name"]).Trim();
		if (name.Length == 0 || Players.Any(p => p != session.Player && SameText(p["name"], name)))
		{
			return Error("Name taken");
		}
		session.Player["name"] = name;
		Push(session.Player, "onRefreshUser", new JsonObject { ["name"] = name });
		return Ok();
	}

	[Route("setCountryCode")]
	private (int, JsonNode) SetCountryCode(Session session, JsonObject data)
	{
		JsonObject owner = session.Player;
		if (Bool(data["isAlliance"]))
		{
			owner = AllianceOf(session.Player);
			if (owner == null || Int(session.Player["allianceRank"]) < ManagerRank)
			{
				return Error("Not allowed");
			}
		}
		owner["countryCode"] = Str(data["code"]);
		return Ok();
	}

	[Route("blockUser")]
	private (int, JsonNode) BlockUser(Session session, JsonObject data)
	{
		if (Player(Int(data["userId"])) == null)
		{
			return Error("Player not found");
		}
		RemoveId(List(session.Player, "blockedUsers"), Int(data["userId"]));
		List(session.Player, "blockedUsers").Add(Int(data["userId"]));
		return Ok();
	}

	[Route("unblockUser")]
	private (int, JsonNode) UnblockUser(Session session, JsonObject data)
	{
		RemoveId(List(session.Player, "blockedUsers"), Int(data["userId"]));
		return Ok();
	}

	// Slot 0 saves a new bookmark in a new slot and answers that slot; another slot replaces its bookmark.
	[Route("saveBookmark")]
	private (int, JsonNode) SaveBookmark(Session session, JsonObject data)
	{
		JsonArray bookmarks = List(session.Player, "bookmarks");
		int slot = Int(data["slot"]);
		JsonObject reply = new JsonObject();
		if (slot == 0)
		{
			slot = bookmarks.Select(b => Int(b["slot"])).DefaultIfEmpty(0).Max() + 1;
			reply["slot"] = slot;
		}
		RemoveSlot(bookmarks, slot);
		bookmarks.Add(new JsonObject { ["slot"] = slot, ["coordinates"] = Int(data["coordinates"]), ["avatar"] = Int(data["avatar"]), ["name"] = Str(data["name"]) });
		return Ok(reply);
	}

	[Route("deleteBookmark")]
	private (int, JsonNode) DeleteBookmark(Session session, JsonObject data)
	{
		RemoveSlot(List(session.Player, "bookmarks"), Int(data["slot"]));
		return Ok();
	}

	private static void RemoveSlot(JsonArray list, int slot)
	{
		foreach (JsonNode item in list.Where(i => Int(i["slot"]) == slot).ToList())
		{
			list.Remove(item);
		}
	}

	// A slot holds one preset of each type: "skills" (skill id -> level) and "equipment" (equipment id -> slot).
	[Route("saveHeroPreset")]
	private (int, JsonNode) SaveHeroPreset(Session session, JsonObject data)
	{
		JsonArray presets = List(session.Player, "heroPresets");
		string type = Str(data["presetType"]);
		foreach (JsonNode old in presets.Where(p => Int(p["slot"]) == Int(data["presetSlot"]) && Str(p["type"]) == type).ToList())
		{
			presets.Remove(old);
		}
		presets.Add(new JsonObject
		{
			["slot"] = Int(data["presetSlot"]), ["type"] = type, ["name"] = Str(data["presetName"]),
			["preset"] = (data[type == "equipment" ? "equipmentPreset" : "skillPreset"] as JsonObject ?? new JsonObject()).DeepClone()
		});
		Push(session.Player, "onRefreshHeroPresets", new JsonObject { ["heroPresets"] = presets.DeepClone() });
		return Ok();
	}

	[Route("saveMarchPreset")]
	private (int, JsonNode) SaveMarchPreset(Session session, JsonObject data)
	{
		Obj(session.Player, "marchPresets")[Str(data["presetSlot"])] = new JsonObject
		{
			["type"] = Str(data["presetType"]), ["name"] = Str(data["presetName"]), ["troops"] = data["marchPreset"]?.DeepClone(), ["lordActive"] = Bool(data["lordActive"])
		};
		return Ok();
	}

	// Uses up one of the player's items; false when none is left.
	public bool UseItem(JsonObject player, string itemId)
	{
		JsonObject items = Obj(player, "items");
		if (Long(items[itemId]) < 1)
		{
			return false;
		}
		AddTo(items, itemId, -1);
		Push(player, "onRefreshItems", new JsonObject { [itemId] = Long(items[itemId]) });
		return true;
	}

	[Route("useItemEquipHeroPreset")]
	private (int, JsonNode) UseItemEquipHeroPreset(Session session, JsonObject data)
	{
		var presets = List(session.Player, "heroPresets").OfType<JsonObject>().Where(p => Int(p["slot"]) == Int(data["slot"])).ToList();
		if (presets.Count == 0)
		{
			return Error("Preset not found");
		}
		if (!UseItem(session.Player, Str(data["itemId"])))
		{
			return Error("Item not owned");
		}
		// The lord takes the preset's skills (the points left stay to spend) and wears its equipment only.
		JsonObject hero = Obj(session.Player, "hero");
		foreach (JsonObject preset in presets)
		{
			JsonObject values = preset["preset"] as JsonObject ?? new JsonObject();
			if (Str(preset["type"]) == "equipment")
			{
				foreach (JsonObject equipment in List(session.Player, "equipment").OfType<JsonObject>())
				{
					equipment["equipped"] = values[Str(equipment["id"])] != null;
					equipment["slotId"] = values[Str(equipment["id"])] != null ? Int(values[Str(equipment["id"])]) : Int(equipment["slotId"]);
				}
			}
			else
			{
				long points = Long(hero["sp"]) + Obj(hero, "skills").Sum(s => Long(s.Value)) - values.Sum(s => Long(s.Value));
				hero["skills"] = values.DeepClone();
				hero["sp"] = points;
			}
		}
		hero["preset"] = Int(data["slot"]);
		Push(session.Player, "onRefreshHero", hero.DeepClone());
		return Ok();
	}

	[Route("useItemResetHeroPreset")]
	private (int, JsonNode) UseItemResetHeroPreset(Session session, JsonObject data)
	{
		if (!UseItem(session.Player, Str(data["itemId"])))
		{
			return Error("Item not owned");
		}
		RemoveSlot(List(session.Player, "heroPresets"), Int(data["slot"]));
		return Ok();
	}

	[Route("useItemResetMarchPreset")]
	private (int, JsonNode) UseItemResetMarchPreset(Session session, JsonObject data)
	{
		if (!UseItem(session.Player, Str(data["itemId"])))
		{
			return Error("Item not owned");
		}
		Obj(session.Player, "marchPresets").Remove(Str(data["slot"]));
		return Ok();
	}

	[Route("changePushNotificationSettings")]
	private (int, JsonNode) ChangePushNotificationSettings(Session session, JsonObject data)
	{
		foreach (var setting in data["settings"] as JsonObject ?? new JsonObject())
		{
			Obj(session.Player, "pushSettings")[setting.Key] = setting.Value?.DeepClone();
		}
		return Ok();
	}

	// The daily reward is there once a day (UTC); the player's "dailyReward" holds "day", the day in a row of the next
	// reward, and "available". The world's "dailyRewards" [{day, itemId}] are the days of one round.
	public bool DailyRewardAvailable(JsonObject player)
	{
		JsonObject daily = Obj(player, "dailyReward");
		if (daily["collectedOn"] != null && Str(daily["collectedOn"]) != DateTime.UtcNow.ToString("yyyy-MM-dd"))
		{
			daily["available"] = true;
		}
		return Bool(daily["available"]);
	}

	// What the rewards window shows: today's day in a row ("day"), today's reward ("rewardDay") and the day counter the
	// grid's tiles count from ("daysInARow": the first tile's day, one more when today is not the first tile).
	public JsonObject DailyRewardJson(JsonObject player)
	{
		bool available = DailyRewardAvailable(player);
		int day = Math.Max(1, Int(Obj(player, "dailyReward")["day"]) - (available ? 0 : 1));
		int rewardDay = (day - 1) % Math.Max(1, List(World, "dailyRewards").Count) + 1;
		return new JsonObject { ["available"] = available, ["day"] = day, ["rewardDay"] = rewardDay, ["daysInARow"] = day - rewardDay + (rewardDay == 1 ? 1 : 2) };
	}

	// Gives today's reward item; a video ad or a Facebook like doubles it.
	[Route("collectDailyReward")]
	private (int, JsonNode) CollectDailyReward(Session session, JsonObject data)
	{
		JsonObject daily = Obj(session.Player, "dailyReward");
		if (!DailyRewardAvailable(session.Player))
		{
			return Error("Daily reward already collected");
		}
		JsonNode reward = List(World, "dailyRewards").FirstOrDefault(r => Int(r["day"]) == Int(DailyRewardJson(session.Player)["rewardDay"]));
		string itemId = Str(reward?["itemId"]);
		long amount = Bool(data["videoAd"]) || Bool(data["facebookLike"]) ? 2 : 1;
		JsonObject items = Obj(session.Player, "items");
		AddTo(items, itemId, amount);
		Push(session.Player, "onRefreshItems", new JsonObject { [itemId] = Long(items[itemId]) });
		daily["available"] = false;
		daily["collectedOn"] = DateTime.UtcNow.ToString("yyyy-MM-dd");
		daily["day"] = Math.Max(1, Int(daily["day"])) + 1;
		return Ok(new JsonObject { ["itemId"] = itemId, ["amount"] = amount, ["dailyReward"] = DailyRewardJson(session.Player) });
	}

	// Gives the waiting gift and answers the next one.
	[Route("collectSecretGift")]
	private (int, JsonNode) CollectSecretGift(Session session, JsonObject data)
	{
		JsonObject gift = Obj(session.Player, "secretGift");
		if (gift["itemId"] == null)
		{
			return Error("No secret gift");
		}
		AddTo(Obj(session.Player, "items"), Str(gift["itemId"]), Long(gift["amount"]));
		Push(session.Player, "onRefreshItems", new JsonObject { [Str(gift["itemId"])] = Long(Obj(session.Player, "items")[Str(gift["itemId"])]) });
		JsonArray gifts = List(World, "secretGifts");
		int next = (Int(session.Player["secretGiftsCollected"]) + 1) % Math.Max(1, gifts.Count);
		session.Player["secretGiftsCollected"] = next;
		session.Player["secretGift"] = gifts.Count == 0 ? new JsonObject() : gifts[next].DeepClone();
		return Ok(new JsonObject { ["secretGift"] = session.Player["secretGift"].DeepClone() });
	}

	[Route("getCompletedQuests")]
	private (int, JsonNode) GetCompletedQuests(Session session, JsonObject data)
	{
		return Ok(new JsonObject { ["quests"] = new JsonArray(List(session.Player, "completedQuests").Select(q => (JsonNode)new JsonObject { ["id"] = Int(q) }).ToArray()) });
	}

	[Route("getFrequentlyAskedQuestions")]
	private (int, JsonNode) GetFrequentlyAskedQuestions(Session session, JsonObject data)
	{
		return Ok(new JsonObject { ["faq"] = List(World, "faq").DeepClone() });
	}

	// Analytics: kept in the player's "log".
	[Route("logEnterStore")]
	private (int, JsonNode) LogEnterStore(Session session, JsonObject data) { return Log(session, "enterStore", data); }

	[Route("logMoreDetailsStorePack")]
	private (int, JsonNode) LogMoreDetailsStorePack(Session session, JsonObject data) { return Log(session, "moreDetailsStorePack", data); }

	[Route("logOnboardingStep")]
	private (int, JsonNode) LogOnboardingStep(Session session, JsonObject data) { return Log(session, "onboardingStep", data); }

	[Route("logTutorialStep")]
	private (int, JsonNode) LogTutorialStep(Session session, JsonObject data) { return Log(session, "tutorialStep", data); }

	private (int, JsonNode) Log(Session session, string what, JsonObject data)
	{
		List(session.Player, "log").Add(new JsonObject { ["what"] = what, ["data"] = data.DeepClone() });
		return Ok();
	}

	// A watched video ad takes some time off the running timer of that kind.
	[Route("sendVideoAdWatchedSuccesseful")]
	private (int, JsonNode) SendVideoAdWatchedSuccesseful(Session session, JsonObject data)
	{
		JsonNode timer = Obj(session.Player, "timers")[Str(data["speedupType"])];
		if (timer != null)
		{
			timer["ends"] = Num(timer["ends"]) - Setting("videoAdSpeedupSeconds");
			PushTimer(session.Player, Str(data["speedupType"]));
			if (Str(data["speedupType"]) == "upgradeEquipment")
			{
				Push(session.Player, "onRefreshEquipmentTimer", TimerJson(timer));
			}
		}
		session.Player["lastVideoAd"] = Now;
		return Ok(timer == null ? null : new JsonObject { ["timer"] = TimerJson(timer) });
	}
}
