// Does the Unity player's part: builds the scene, runs the frame loop and takes the player's input as typed lines.
using System;
using System.Collections.Concurrent;
using System.Diagnostics;
using System.Globalization;
using System.Linq;
using System.Linq.Expressions;
using System.Reflection;
using System.Text;
using System.Threading;
using UnityEngine;

public static class UnityPlayer
{
	const float FrameTime = 1f / 30f;

	public static int Main(string[] args)
	{
		string server = "127.0.0.1:7001";
		for (int i = 0; i < args.Length - 1; i++)
			if (args[i] == "--server") server = args[i + 1];
		var gm = Start(server);

		var lines = new BlockingCollection<string>();
		new Thread(() =>
		{
			string line;
			while ((line = Console.ReadLine()) != null) lines.Add(line);
			lines.Add("quit");
		}) { IsBackground = true }.Start();

		var clock = Stopwatch.StartNew();
		double last = 0, waitUntil = 0;
		while (true)
		{
			double now = clock.Elapsed.TotalSeconds;
			EngineLoop.RunFrame((float)Math.Min(now - last, 0.1));
			last = now;
			if (UnityEngine.SceneManagement.SceneManager.lastLoadedScene != null) gm = LoadScene(server);
			Thread.Sleep((int)(FrameTime * 1000));
			string command;
			if (now < waitUntil || !lines.TryTake(out command)) continue;
			var parts = command.Trim().Split(new[] { ' ' }, 2, StringSplitOptions.RemoveEmptyEntries);
			if (parts.Length == 0) continue;
			string rest = parts.Length > 1 ? parts[1] : "";
			try
			{
				switch (parts[0])
				{
					case "quit": EngineLoop.SendApplicationQuit(); return 0;
					case "wait": waitUntil = now + double.Parse(rest, CultureInfo.InvariantCulture); break;
					case "show": Console.Write(Show(rest)); break;
					case "tap": Tap(rest); break;
					case "type": Type(rest); break;
					case "call": Console.WriteLine(Call(rest)); break;
					default: Console.WriteLine("commands: show [PATH] | tap PATH | type PATH TEXT | call PATH Component.Method ARGS | wait SECONDS | quit"); break;
				}
			}
			catch (Exception e) { Console.WriteLine("error: " + (e.InnerException ?? e).Message); }
		}
	}

	// Builds the scene, points the game at the server, and lets Awake run; the first frame starts the game.
	public static GameManager Start(string server)
	{
		var hostPort = server.Split(':');
		InternetReachabilityVerifier.CheckHost = hostPort[0];
		InternetReachabilityVerifier.CheckPort = int.Parse(hostPort[1]);
		var gm = SceneBuilder.Build();
		gm.gameSettings.masterServerAddress = hostPort[0];
		gm.gameSettings.masterServerPort = int.Parse(hostPort[1]);
		return gm;
	}

	// A scene asked for with SceneManager.LoadScene loads once the frame is over: the old scene's objects go (the engine
	// starts anew; PlayerPrefs and the game's own statics stay) and the scene is built again.
	public static GameManager LoadScene(string server)
	{
		Console.WriteLine("scene: " + UnityEngine.SceneManagement.SceneManager.lastLoadedScene);
		EngineLoop.Reset();
		return Start(server);
	}

	// The active objects under PATH (all when empty), with their labels' text, sprites, textures, inputs and bars.
	public static string Show(string path)
	{
		var sb = new StringBuilder();
		var start = string.IsNullOrEmpty(path) ? null : SceneBuilder.Find(path);
		if (start == null && !string.IsNullOrEmpty(path)) return "no object " + path + "\n";
		foreach (var t in start != null ? new[] { start.transform } : SceneBuilder.AllTransforms().Where(t => t.parent == null).ToArray())
			Print(t, 0, sb);
		return sb.ToString();
	}

	static void Print(Transform t, int depth, StringBuilder sb)
	{
		if (!t.gameObject.activeSelf) return;
		var line = new StringBuilder(new string(' ', depth * 2) + t.name);
		foreach (var c in t.GetComponents<Component>())
		{
			if (c is UILabel label && !string.IsNullOrEmpty(label.text)) line.Append(" \"" + label.text + "\"");
			else if (c is UISprite sprite && !string.IsNullOrEmpty(sprite.spriteName)) line.Append(" [" + sprite.spriteName + "]");
			else if (c is UITexture texture && texture.mainTexture != null) line.Append(" {" + texture.mainTexture.name + "}");
			else if (c is UIInput input) line.Append(" <" + input.value + ">");
			else if (c is UIProgressBar bar) line.Append(" (" + bar.value.ToString("0.00", CultureInfo.InvariantCulture) + ")");
			else if (c is UIButton button && !button.isEnabled) line.Append(" (disabled)");
		}
		sb.AppendLine(line.ToString());
		for (int i = 0; i < t.childCount; i++) Print(t.GetChild(i), depth + 1, sb);
	}

	public static void Tap(string path)
	{
		var go = Require(path);
		// A disabled collider takes no touches.
		var collider = go.GetComponent<Collider>();
		if (collider != null && !collider.enabled) return;
		go.SendMessage("OnClick", SendMessageOptions.DontRequireReceiver);
	}

	public static void Type(string rest)
	{
		string text;
		var input = RequireFirst(rest, out text).GetComponent<UIInput>();
		input.value = text;
		input.Submit();
	}

	// Runs Component.Method with the typed arguments converted to its parameters; prints what it returns. Callback
	// parameters left at the end get a callback that prints what it is called with.
	public static string Call(string rest)
	{
		string after;
		var go = RequireFirst(rest, out after);
		var parts = after.Split(new[] { ' ' }, 2, StringSplitOptions.RemoveEmptyEntries);
		if (parts.Length == 0) throw new Exception("no Component.Method after " + go.name);
		var names = parts[0].Split('.');
		var component = go.GetComponent(names[0]);
		if (component == null) throw new Exception("no component " + names[0] + " on " + go.name);
		var args = parts.Length > 1 ? parts[1].Split(' ') : new string[0];
		var method = component.GetType().GetMethods(BindingFlags.Instance | BindingFlags.Static | BindingFlags.Public | BindingFlags.NonPublic)
			.FirstOrDefault(m => m.Name == names[1] && m.GetParameters().Count(p => !p.IsOptional && !IsCallback(p.ParameterType)) <= args.Length && m.GetParameters().Length >= args.Length);
		if (method == null) throw new Exception("no method " + parts[0]);
		var parameters = method.GetParameters();
		var values = new object[parameters.Length];
		for (int i = 0; i < parameters.Length; i++)
			values[i] = i < args.Length ? Convert(args[i], parameters[i].ParameterType)
				: IsCallback(parameters[i].ParameterType) ? Printer(parameters[i].ParameterType, parameters[i].Name) : parameters[i].DefaultValue;
		var result = method.Invoke(method.IsStatic ? null : component, values);
		if (result is System.Collections.IEnumerator routine)
		{
			((MonoBehaviour)component).StartCoroutine(routine);
			return "started " + parts[0];
		}
		return result == null ? "ok" : result.ToString();
	}

	static object Convert(string text, System.Type type)
	{
		if (type.IsEnum) return Enum.Parse(type, text, true);
		if (type == typeof(GameObject)) return Require(text);
		if (type == typeof(Vector2)) { var xy = text.Split(','); return new Vector2(float.Parse(xy[0], CultureInfo.InvariantCulture), float.Parse(xy[1], CultureInfo.InvariantCulture)); }
		if (typeof(SimpleJson.JSONNode).IsAssignableFrom(type)) return SimpleJson.JSON.Parse(text);
		if (typeof(Component).IsAssignableFrom(type)) return Require(text).GetComponent(type);
		// Game data by what the player sees of it: an item by its id, a city quest by its id.
		if (typeof(Item).IsAssignableFrom(type)) return Game.Instance.Items.GetItem(text);
		if (type == typeof(CityQuest)) return GameManager.Instance.cityQuests.Find(q => q.GetID() == int.Parse(text));
		return System.Convert.ChangeType(text, type, CultureInfo.InvariantCulture);
	}

	static bool IsCallback(System.Type type)
	{
		return typeof(Delegate).IsAssignableFrom(type) && type.GetMethod("Invoke").ReturnType == typeof(void);
	}

	// A callback of the given type that prints its name and the values it gets.
	static Delegate Printer(System.Type type, string name)
	{
		var parameters = type.GetMethod("Invoke").GetParameters().Select(p => Expression.Parameter(p.ParameterType)).ToArray();
		var values = Expression.NewArrayInit(typeof(object), parameters.Select(p => Expression.Convert(p, typeof(object))));
		var print = typeof(UnityPlayer).GetMethod(nameof(PrintCallback), BindingFlags.Static | BindingFlags.NonPublic);
		return Expression.Lambda(type, Expression.Call(print, Expression.Constant(name), values), parameters).Compile();
	}

	static void PrintCallback(string name, object[] values)
	{
		Console.WriteLine(name + "(" + string.Join(", ", values.Select(v => v is Response r ? r.Code + " " + r.Message : v == null ? "null" : v.ToString())) + ")");
	}

	static GameObject Require(string path)
	{
		var go = SceneBuilder.Find(path);
		if (go == null) throw new Exception("no object " + path);
		return go;
	}

	// A path may hold spaces ("UI Root", "Tile 2"): it is the longest run of words from the start that names an object;
	// what follows it is left in rest.
	static GameObject RequireFirst(string line, out string rest)
	{
		var words = line.Trim().Split(' ');
		for (int n = words.Length; n > 0; n--)
		{
			var go = SceneBuilder.Find(string.Join(" ", words, 0, n));
			if (go == null) continue;
			rest = string.Join(" ", words, n, words.Length - n);
			return go;
		}
		throw new Exception("no object " + words[0]);
	}
}
