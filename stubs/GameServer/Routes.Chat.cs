// Plain stand-in for the game's server (not the real one): chat channels ("kingdomChannel", "alliance_<id>",
// a language name). Messages go to every connection in the channel as "onChatMessage" pushes.
using System.Linq;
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
			["channel"] = channel, ["userId"] = Int(session.Player["id"]), ["name"] = Str(session.Player["name"]),
			["allianceAcronym"] = alliance == null ? "" : Str(alliance["acronym"]), ["avatarId"] = Int(session.Player["avatar"]),
			["text"] = Str(data["text"]), ["time"] = (long)Now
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
