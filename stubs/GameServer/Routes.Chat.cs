// Plain stand-in for the game's server (not the real one): chat channels ("kingdomChannel", "alliance_<id>",
// a language name). A message {"channel", "body"} goes to every connection in the channel as "onChatMessage" pushes.
using System;
using System.Text.Json.Nodes;

public partial class GameServer
{
	private JsonArray History(string channel)
	{
		return List(Obj(World, "chat"), channel);
	}

	[Route("joinChannel")]
	private (int, JsonNode) JoinChannel(Session session, JsonObject data)
	{
		string channel = Str(data["channel"]);
		if (channel.StartsWith("alliance_") && channel != "alliance_" + Int(session.Player["allianceId"]))
		{
			return Error("Not an alliance member");
		}
		session.Channels.Add(channel);
		return Ok(new JsonObject { ["channel"] = channel, ["history"] = History(channel).DeepClone() });
	}

	[Route("leaveChannel")]
	private (int, JsonNode) LeaveChannel(Session session, JsonObject data)
	{
		session.Channels.Remove(Str(data["channel"]));
		return Ok();
	}

	[Route("sendChatMessage")]
	private (int, JsonNode) SendChatMessage(Session session, JsonObject data)
	{
		string channel = Str(data["channel"]);
		if (!session.Channels.Contains(channel))
		{
			return Error("Channel not joined");
		}
		JsonObject alliance = AllianceOf(session.Player);
		JsonObject message = new JsonObject
		{
			["channel"] = channel, ["playerId"] = Int(session.Player["id"]), ["name"] = Str(session.Player["name"]),
			["allianceAcronym"] = alliance == null ? "" : Str(alliance["acronym"]), ["allianceStatus"] = alliance == null ? "" : Str(alliance["status"]),
			["allianceId"] = alliance == null ? 0 : Int(alliance["id"]), ["k"] = Int(session.Player["kingdomId"]), ["titleId"] = 0,
			["vipLevel"] = Int(session.Player["vipLevel"]), ["avatarId"] = Int(session.Player["avatar"]),
			["body"] = Str(data["body"]), ["timestamp"] = DateTime.UtcNow.ToString("yyyy-MM-ddTHH:mm:ssZ")
		};
		JsonArray history = History(channel);
		history.Add(message);
		while (history.Count > Setting("chatHistoryMax"))
		{
			history.RemoveAt(0);
		}
		PushChannel(channel, "onChatMessage", message);
		return Ok();
	}
}
