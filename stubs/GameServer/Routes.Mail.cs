// Plain stand-in for the game's server (not the real one): mail between players. A message {"userId", "body"} goes
// to that player's "messages" [{id, senderId, sender, body, timestamp, read}]; the player's game is told the count of
// unread messages ("onRefreshUnreadMessages" {unreadMessages}), which the login reply also carries.
using System;
using System.Linq;
using System.Text.Json.Nodes;

public partial class GameServer
{
	public int UnreadMessages(JsonObject player)
	{
		return List(player, "messages").Count(m => !Bool(m["read"]));
	}

	[Route("sendMessage")]
	private (int, JsonNode) SendMessage(Session session, JsonObject data)
	{
		JsonObject player = Player(Int(data["userId"]));
		if (player == null)
		{
			return Error("Player not found");
		}
		JsonArray messages = List(player, "messages");
		messages.Add(new JsonObject
		{
			["id"] = NextId(messages.OfType<JsonObject>()), ["senderId"] = Int(session.Player["id"]), ["sender"] = Str(session.Player["name"]),
			["body"] = Str(data["body"]), ["timestamp"] = DateTime.UtcNow.ToString("yyyy-MM-ddTHH:mm:ssZ"), ["read"] = false
		});
		Push(player, "onRefreshUnreadMessages", new JsonObject { ["unreadMessages"] = UnreadMessages(player) });
		return Ok();
	}
}
