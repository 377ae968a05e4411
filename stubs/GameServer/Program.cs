// Plain stand-in for the game's server (not the real one): the console program.
// Usage: GameServer [--port N] [--world path/to/world.json]
using System;
using System.IO;
using System.Threading;

public static class Program
{
	public static void Main(string[] args)
	{
		int port = 7001;
		string world = Path.Combine(AppContext.BaseDirectory, "world.json");
		for (int i = 0; i + 1 < args.Length; i++)
		{
			if (args[i] == "--port")
			{
				port = int.Parse(args[i + 1]);
			}
			else if (args[i] == "--world")
			{
				world = args[i + 1];
			}
		}
		GameServer server = new GameServer(world).Start(port);
		Console.WriteLine("Game server listening on 127.0.0.1:" + server.Port);
		Thread.Sleep(Timeout.Infinite);
	}
}
