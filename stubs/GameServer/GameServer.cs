// Plain stand-in for the game's server (not the real one): the core. Keeps the world (players, alliances, ...)
// in memory as JSON, starting from world.json; TCP, one JSON object a line: a request {"id","route","data"} gets
// {"id","code","message"}, pushes are {"event","data"}. Routes live in the Routes.*.cs pieces, marked [Route].
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Reflection;
using System.Text.Json;
using System.Text.Json.Nodes;
using System.Threading;

[AttributeUsage(AttributeTargets.Method)]
public class RouteAttribute : Attribute
{
	public string Name;
	// A route that needs no logged-in player.
	public bool Anonymous;

	public RouteAttribute(string name) { Name = name; }
}

public partial class GameServer
{
	private delegate (int, JsonNode) RouteHandler(Session session, JsonObject data);

	public JsonObject World;
	public int Port { get; private set; }

	private readonly Dictionary<string, RouteHandler> m_Routes = new Dictionary<string, RouteHandler>();
	private readonly HashSet<string> m_Anonymous = new HashSet<string>();
	private readonly List<Session> m_Sessions = new List<Session>();
	private TcpListener m_Listener;
	private Timer m_Ticker;

	// The world as a file path or as the JSON text itself.
	public GameServer(string world)
	{
		World = JsonNode.Parse(world.TrimStart().StartsWith("{") ? world : File.ReadAllText(world)).AsObject();
		foreach (MethodInfo method in GetType().GetMethods(BindingFlags.Instance | BindingFlags.NonPublic | BindingFlags.Public))
		{
			RouteAttribute route = method.GetCustomAttribute<RouteAttribute>();
			if (route != null)
			{
				m_Routes[route.Name] = (RouteHandler)Delegate.CreateDelegate(typeof(RouteHandler), this, method);
				if (route.Anonymous)
				{
					m_Anonymous.Add(route.Name);
				}
			}
		}
	}

	// Listens on loopback; port 0 takes a free port (see Port).
	public GameServer Start(int port)
	{
		m_Listener = new TcpListener(IPAddress.Loopback, port);
		m_Listener.Start();
		Port = ((IPEndPoint)m_Listener.LocalEndpoint).Port;
		new Thread(AcceptLoop) { IsBackground = true }.Start();
		m_Ticker = new Timer(_ => Tick(), null, 250, 250);
		return this;
	}

	public void Stop()
	{
		m_Ticker?.Dispose();
		m_Listener?.Stop();
		lock (World)
		{
			foreach (Session session in m_Sessions.ToList())
			{
				session.Close();
			}
		}
	}

	private void AcceptLoop()
	{
		try
		{
			while (true)
			{
				TcpClient client = m_Listener.AcceptTcpClient();
				Session session = new Session(client);
				lock (World)
				{
					m_Sessions.Add(session);
				}
				new Thread(() => ReadLoop(session)) { IsBackground = true }.Start();
			}
		}
		catch (Exception)
		{
			// the listener was stopped
		}
	}

	private void ReadLoop(Session session)
	{
		try
		{
			StreamReader reader = new StreamReader(session.Client.GetStream());
			string line;
			while ((line = reader.ReadLine()) != null)
			{
				if (line.Trim().Length > 0)
				{
					session.Send(Handle(session, line));
				}
			}
		}
		catch (Exception)
		{
			// the connection broke
		}
		lock (World)
		{
			m_Sessions.Remove(session);
		}
		session.Close();
	}

	// Answers one request line.
	public JsonObject Handle(Session session, string line)
	{
		JsonObject request = JsonNode.Parse(line).AsObject();
		string route = Str(request["route"]);
		JsonObject data = request["data"] as JsonObject ?? new JsonObject();
		(int code, JsonNode message) reply;
		lock (World)
		{
			RouteHandler handler;
			if (!m_Routes.TryGetValue(route, out handler))
			{
				reply = Error("Unknown route " + route);
			}
			else if (session.Player == null && !m_Anonymous.Contains(route))
			{
				reply = Error("Not logged in");
			}
			else
			{
				reply = handler(session, data);
			}
		}
		return new JsonObject { ["id"] = request["id"]?.DeepClone(), ["code"] = reply.code, ["message"] = reply.message ?? new JsonObject() };
	}

	// Finishes the timers whose time has come (training, research, upgrades, marches, ...).
	private void Tick()
	{
		lock (World)
		{
			foreach (JsonObject player in Players.ToList())
			{
				foreach (KeyValuePair<string, JsonNode> timer in Obj(player, "timers").Where(t => Num(t.Value["ends"]) <= Now).ToList())
				{
					Obj(player, "timers").Remove(timer.Key);
					FinishTimer(player, timer.Key, timer.Value.AsObject());
					TimerEnded(player, timer.Key, timer.Value.AsObject());
				}
			}
		}
	}

	public static double Now { get { return (DateTime.UtcNow - DateTime.UnixEpoch).TotalSeconds; } }

	// Starts a timer of the player (one of a kind at a time), tells the client ("onRefreshTimer") and returns what
	// the client shows of it; when it ends, FinishTimer does its work and "onFinishTimer" tells the client.
	public JsonObject StartTimer(JsonObject player, string kind, double seconds, JsonObject details)
	{
		details["ends"] = Now + seconds;
		details["real_time"] = (long)Math.Ceiling(seconds);
		Obj(player, "timers")[kind] = details;
		PushTimer(player, kind);
		return TimerJson(details);
	}

	public static JsonObject TimerJson(JsonNode timer)
	{
		JsonObject json = timer.DeepClone().AsObject();
		json.Remove("ends");
		json["time_left"] = (long)Math.Max(0, Math.Ceiling(Num(timer["ends"]) - Now));
		return json;
	}

	// --- pushes ---

	// Pushes to every connection logged in as the player.
	public void Push(JsonObject player, string eventName, JsonNode data)
	{
		foreach (Session session in m_Sessions.Where(s => s.Player == player).ToList())
		{
			session.Push(eventName, data.DeepClone());
		}
	}

	public void PushChannel(string channel, string eventName, JsonNode data)
	{
		foreach (Session session in m_Sessions.Where(s => s.Channels.Contains(channel)).ToList())
		{
			session.Push(eventName, data.DeepClone());
		}
	}

	// --- world helpers ---

	public JsonArray List(JsonObject owner, string key)
	{
		if (!(owner[key] is JsonArray))
		{
			owner[key] = new JsonArray();
		}
		return (JsonArray)owner[key];
	}

	public JsonObject Obj(JsonObject owner, string key)
	{
		if (!(owner[key] is JsonObject))
		{
			owner[key] = new JsonObject();
		}
		return (JsonObject)owner[key];
	}

	public IEnumerable<JsonObject> Players { get { return List(World, "players").OfType<JsonObject>(); } }
	public IEnumerable<JsonObject> Alliances { get { return List(World, "alliances").OfType<JsonObject>(); } }

	public JsonObject Player(int id) { return Players.FirstOrDefault(p => Int(p["id"]) == id); }
	public JsonObject Alliance(int id) { return Alliances.FirstOrDefault(a => Int(a["id"]) == id); }
	public JsonObject AllianceOf(JsonObject player) { return Alliance(Int(player["allianceId"])); }
	public IEnumerable<JsonObject> Members(JsonObject alliance) { return Players.Where(p => Int(p["allianceId"]) == Int(alliance["id"])); }

	public int NextId(IEnumerable<JsonObject> items) { return items.Select(i => Int(i["id"])).DefaultIfEmpty(0).Max() + 1; }

	// A new player from the world's "newPlayer" template.
	public JsonObject CreatePlayer(string name)
	{
		JsonObject player = (World["newPlayer"]?.DeepClone() as JsonObject) ?? new JsonObject();
		int id = NextId(Players);
		player["id"] = id;
		player["name"] = name ?? "Player" + id;
		List(World, "players").Add(player);
		return player;
	}

	public static (int, JsonNode) Ok(JsonNode message = null) { return (200, message ?? new JsonObject()); }

	// Errors carry their text under "errorMessage", which the client matches.
	public static (int, JsonNode) Error(string text) { return (500, new JsonObject { ["errorMessage"] = text }); }

	public static double Num(JsonNode node)
	{
		if (node == null)
		{
			return 0;
		}
		JsonValueKind kind = node.GetValueKind();
		if (kind == JsonValueKind.True || kind == JsonValueKind.False)
		{
			return kind == JsonValueKind.True ? 1 : 0;
		}
		double value;
		double.TryParse(kind == JsonValueKind.String ? node.GetValue<string>() : node.ToJsonString(), NumberStyles.Float, CultureInfo.InvariantCulture, out value);
		return value;
	}

	public static int Int(JsonNode node) { return (int)Num(node); }
	public static long Long(JsonNode node) { return (long)Num(node); }
	public static bool Bool(JsonNode node) { return node != null && (node.GetValueKind() == JsonValueKind.String ? node.GetValue<string>() == "true" || node.GetValue<string>() == "1" : Num(node) != 0); }
	public static string Str(JsonNode node) { return node == null ? "" : node.GetValueKind() == JsonValueKind.String ? node.GetValue<string>() : node.ToJsonString(); }

	// Adds an amount to a number kept in an object (a resource, an item count, ...).
	public static long AddTo(JsonObject owner, string key, long amount)
	{
		long value = Long(owner[key]) + amount;
		owner[key] = value;
		return value;
	}
}
