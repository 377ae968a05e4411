// Plain stand-in for the game's server (not the real one): one client connection, the player it is logged in as
// (set by the login route) and the chat channels it has joined.
using System.Collections.Generic;
using System.Net.Sockets;
using System.Text;
using System.Text.Json.Nodes;

public class Session
{
	public readonly TcpClient Client;
	public JsonObject Player;
	public readonly HashSet<string> Channels = new HashSet<string>();
	// The map cells (ids) whose changes the client follows.
	public readonly HashSet<string> Cells = new HashSet<string>();

	public Session(TcpClient client)
	{
		Client = client;
	}

	public void Send(JsonNode line)
	{
		byte[] bytes = Encoding.UTF8.GetBytes(line.ToJsonString() + "\n");
		lock (this)
		{
			try
			{
				Client.GetStream().Write(bytes, 0, bytes.Length);
			}
			catch (System.Exception)
			{
				// the connection is gone; its read loop ends the session
			}
		}
	}

	public void Push(string eventName, JsonNode data)
	{
		Send(new JsonObject { ["event"] = eventName, ["data"] = data });
	}

	public void Close()
	{
		Client.Close();
	}
}
