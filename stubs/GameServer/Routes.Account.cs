// Plain stand-in for the game's server (not the real one): account routes (e-mail account, Facebook and Google
// Play links, referrer). A device logs in as the player holding its "deviceId".
using System.Linq;
using System.Text.Json.Nodes;

public partial class GameServer
{
	// Puts an e-mail and password on the player, so the account can be opened from another device.
	[Route("createNewAccount")]
	private (int, JsonNode) CreateNewAccount(Session session, JsonObject data)
	{
		string email = Str(data["email"]).Trim();
		if (email.IndexOf('@') < 1 || Str(data["password"]).Length == 0)
		{
			return Error("Invalid email or password");
		}
		if (Players.Any(p => SameText(p["email"], email)))
		{
			return Error("Email already exists");
		}
		session.Player["email"] = email;
		session.Player["password"] = Str(data["password"]);
		return Ok();
	}

	// The device leaves the account: its next device login starts another player.
	[Route("logOutAccount")]
	private (int, JsonNode) LogOutAccount(Session session, JsonObject data)
	{
		session.Player["deviceId"] = "";
		session.Player = null;
		session.Channels.Clear();
		return Ok();
	}

	[Route("forgotAccountPassword", Anonymous = true)]
	private (int, JsonNode) ForgotAccountPassword(Session session, JsonObject data)
	{
		return Players.Any(p => SameText(p["email"], Str(data["account"]))) ? Ok() : Error("Account not found");
	}

	// Links a Facebook or Google Play id to the player (refused when the player holds another one). When another
	// player holds it, the reply names that player ({"facebook"|"googlePlay": {name, power, k}}) and the choice is
	// left to "choose...".
	private (int, JsonNode) Link(Session session, string key, string reply, string id)
	{
		if (Str(session.Player[key]).Length > 0 && Str(session.Player[key]) != id)
		{
			return Error("Account already linked to another user");
		}
		JsonObject other = Players.FirstOrDefault(p => p != session.Player && id.Length > 0 && Str(p[key]) == id);
		if (other == null)
		{
			session.Player[key] = id;
			return Ok();
		}
		session.Player["pending_" + key] = id;
		return Ok(new JsonObject { [reply] = new JsonObject { ["name"] = Str(other["name"]), ["power"] = Long(other["power"]), ["k"] = Int(other["kingdomId"]) } });
	}

	// "mobile" keeps this player and moves the link to it; any other choice moves the device to the linked player.
	private (int, JsonNode) Choose(Session session, string key, string account)
	{
		string id = Str(session.Player["pending_" + key]);
		JsonObject other = Players.FirstOrDefault(p => p != session.Player && id.Length > 0 && Str(p[key]) == id);
		session.Player.Remove("pending_" + key);
		if (other == null)
		{
			return Error("No account to choose");
		}
		if (account == "mobile")
		{
			other[key] = "";
			session.Player[key] = id;
		}
		else
		{
			other["deviceId"] = Str(session.Player["deviceId"]);
			session.Player["deviceId"] = "";
			session.Player = other;
			session.Channels.Clear();
		}
		return Ok();
	}

	[Route("linkFacebookAccount")]
	private (int, JsonNode) LinkFacebookAccount(Session session, JsonObject data) { return Link(session, "facebookId", "facebook", Str(data["userId"])); }

	[Route("chooseFacebookLinkAccount")]
	private (int, JsonNode) ChooseFacebookLinkAccount(Session session, JsonObject data) { return Choose(session, "facebookId", Str(data["account"])); }

	[Route("disconnectFacebookAccount")]
	private (int, JsonNode) DisconnectFacebookAccount(Session session, JsonObject data)
	{
		session.Player["facebookId"] = "";
		return Ok();
	}

	[Route("linkGooglePlayAccount")]
	private (int, JsonNode) LinkGooglePlayAccount(Session session, JsonObject data) { return Link(session, "googlePlayId", "googlePlay", Str(data["userId"])); }

	[Route("chooseGooglePlayLinkAccount")]
	private (int, JsonNode) ChooseGooglePlayLinkAccount(Session session, JsonObject data) { return Choose(session, "googlePlayId", Str(data["account"])); }

	// Moves the device to the player the pending Google Play link belongs to.
	[Route("switchGooglePlayAccount")]
	private (int, JsonNode) SwitchGooglePlayAccount(Session session, JsonObject data) { return Choose(session, "googlePlayId", "googlePlay"); }

	[Route("disconnectGooglePlayAccount")]
	private (int, JsonNode) DisconnectGooglePlayAccount(Session session, JsonObject data)
	{
		session.Player["googlePlayId"] = "";
		return Ok();
	}

	[Route("setFBReferrer")]
	private (int, JsonNode) SetFBReferrer(Session session, JsonObject data)
	{
		session.Player["fbReferrer"] = data["referrer"]?.DeepClone();
		return Ok();
	}
}
