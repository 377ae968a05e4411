// Builds the game's scene as a loaded Unity scene would: the GameManager object, its serialized holders with every
// serialized field filled by a new object named after the field, and the objects the code finds by name.
using System;
using System.Collections.Generic;
using System.Reflection;
using UnityEngine;

public static class SceneBuilder
{
	public const int CityTileCount = 53;

	// UIScripts fields whose component sits on a window, modal or component object of another holder.
	static readonly Dictionary<string, string> ScriptHosts = new Dictionary<string, string>
	{
		{ "uiQueue", "queueDisplay" }, { "uiChatPreview", "chatPreview" }, { "uiKingdomViewTopMenu", "kingdomViewTopMenu" },
		{ "uiSelectMarchTroops", "marchTroopSelector" }, { "uiBarracks", "barracks" }, { "uiHeroSkillTree", "uiHeroSkillTree" },
		{ "uiHelpRequestView", "helpRequests" }, { "uiRecommendedQuest", "recommendedQuests" }, { "uiGameEvent", "eventWindow" },
		{ "uiAllianceInvites", "allianceManagementWindows" }, { "uiCityView", "cityView" }, { "store", "store" },
	};

	// Components that the scene holds on a holder's object beside the one the field names.
	static readonly Dictionary<string, Type[]> Extras = new Dictionary<string, Type[]>
	{
		{ "queueDisplay", new[] { typeof(UIGrid) } }, { "speedUpItems", new[] { typeof(UISpeedUpItems) } },
		{ "uiBookmarksWindow", new[] { typeof(UIBookmarksWindow) } }, { "cityQuests", new[] { typeof(UICityQuests) } },
		{ "signInOverlay", new[] { typeof(UIAccountOverlay) } }, { "researchTrees", new[] { typeof(UIResearchTrees) } },
		{ "joinAllianceTab", new[] { typeof(InfiniteListPopulator) } }, { "switchViewButton", new[] { typeof(UISwitchViewButton) } },
	};

	public static readonly List<GameObject> Roots = new List<GameObject>();

	public static GameManager Build()
	{
		EngineLoop.BeginSceneLoad();
		Roots.Clear();
		s_Prefabs = null;
		var root = Root("UI Root");
		var gmObject = new GameObject("GameManager");
		gmObject.transform.SetParent(root.transform);
		var gm = gmObject.AddComponent<GameManager>();

		var hosts = new Dictionary<string, GameObject>();
		FillHolders(gm, root, hosts, false);
		FillHolders(gm, root, hosts, true);

		var scroll = Child(root, "City View - Scroll View");
		scroll.AddComponent<UIPanel>();
		var background = Child(root, "City View Background");
		Child(background, "Rural").AddComponent<UITexture>();
		Child(background, "Urban").AddComponent<UITexture>();
		var cityView = gm.uiScripts.uiCityView;
		if (cityView != null)
		{
			var tiles = new GameObject[CityTileCount];
			for (int i = 0; i < tiles.Length; i++)
			{
				tiles[i] = Child(scroll, "Tile " + (i + 1));
				tiles[i].AddComponent<UIWidget>();
				Fill(tiles[i], typeof(UICityTile), 0);
				Child(tiles[i], "Indicator Sprite").AddComponent<UISprite>();
				Child(tiles[i], "Highlight").SetActive(false);
			}
			cityView.tiles = tiles;
			cityView.buildings = new Building[CityTileCount];
		}
		Root("Internet Reachability Verifier").AddComponent<InternetReachabilityVerifier>();
		Root("IAP Store Manager").AddComponent<IAPStoreManager>();
		Root("Main Camera").AddComponent<Camera>().gameObject.tag = "MainCamera";
		EngineLoop.EndSceneLoad();
		return gm;
	}

	// First pass: windows, modals and components; second pass: the scripts, placed on their host where one exists.
	static void FillHolders(GameManager gm, GameObject root, Dictionary<string, GameObject> hosts, bool scripts)
	{
		foreach (var field in SerializedFields(typeof(GameManager)))
		{
			if (!field.FieldType.IsDefined(typeof(SerializableAttribute), false) || field.FieldType.Assembly != typeof(GameManager).Assembly) continue;
			var holder = field.GetValue(gm) ?? Activator.CreateInstance(field.FieldType);
			field.SetValue(gm, holder);
			bool isScripts = holder is UIScripts;
			if (isScripts != scripts) continue;
			var holderObject = Child(root, field.Name);
			bool hidden = holder is UIWindows || holder is UIModals;
			foreach (var f in SerializedFields(field.FieldType))
			{
				if (f.FieldType == typeof(KeyValuePair<string, GameObject>))
				{
					f.SetValue(holder, new KeyValuePair<string, GameObject>(f.Name, Child(holderObject, f.Name)));
					continue;
				}
				if (f.GetValue(holder) != null) continue;
				GameObject host = null;
				string hostName;
				if (isScripts && (hosts.TryGetValue(f.Name, out host) || (ScriptHosts.TryGetValue(f.Name, out hostName) && hosts.TryGetValue(hostName, out host))
					|| (f.Name.StartsWith("ui") && f.Name.Length > 2 && hosts.TryGetValue(char.ToLower(f.Name[2]) + f.Name.Substring(3), out host))))
				{
					f.SetValue(holder, Fill(host, f.FieldType, 0));
					continue;
				}
				var value = Create(holderObject, f.Name, f.FieldType, 0);
				if (value == null) continue;
				var go = value is Component c ? c.gameObject : (GameObject)value;
				if (hidden && f.Name != "cityView" && f.Name != "cityScrollView" && f.Name != "windowHolder") go.SetActive(false);
				if (f.Name == "modalOverlay" || f.Name.EndsWith("Preloader") || f.Name == "splashScreen") go.SetActive(false);
				hosts[f.Name] = go;
				if (isScripts) go.SetActive(false);
				f.SetValue(holder, value);
				Type[] extra;
				if (Extras.TryGetValue(f.Name, out extra))
					foreach (var type in extra) Fill(go, type, 0);
			}
		}
	}

	// A new object named after the field, with the field's component, its own serialized fields filled in turn.
	static object Create(GameObject parent, string name, Type type, int depth)
	{
		if (type == typeof(GameObject))
		{
			var go = Child(parent, name);
			go.AddComponent<UILabel>();
			return go;
		}
		if (!typeof(Component).IsAssignableFrom(type) || type.IsAbstract || type == typeof(Component) || type == typeof(MonoBehaviour)
			|| type == typeof(Behaviour) || type == typeof(Transform) || type == typeof(GameManager)) return null;
		return Fill(Child(parent, name), type, depth);
	}

	static Component Fill(GameObject go, Type type, int depth)
	{
		var component = go.GetComponent(type) ?? go.AddComponent(type);
		if (component is UIButton) Child(go, "Label").AddComponent<UILabel>();
		if (depth < 2) FillFields(component, go, type, depth);
		return component;
	}

	// Serialized component and GameObject fields get new children; nested [Serializable] holders are filled in turn;
	// templates ("...Prefab") go under the inactive "Prefabs" root so that they stay out of the screens.
	static void FillFields(object owner, GameObject go, Type type, int depth)
	{
		foreach (var f in SerializedFields(type))
		{
			if (f.DeclaringType.Assembly != typeof(GameManager).Assembly || f.FieldType == type) continue;
			var current = f.GetValue(owner);
			if (f.FieldType.IsClass && f.FieldType.IsDefined(typeof(SerializableAttribute), false) && !typeof(UnityEngine.Object).IsAssignableFrom(f.FieldType))
			{
				if (current == null && f.FieldType.GetConstructor(Type.EmptyTypes) != null) f.SetValue(owner, current = Activator.CreateInstance(f.FieldType));
				if (current != null && depth < 2) FillFields(current, go, f.FieldType, depth + 1);
				continue;
			}
			if (current != null) continue;
			var value = Create(f.Name.IndexOf("prefab", StringComparison.OrdinalIgnoreCase) >= 0 ? Prefabs : go, f.Name, f.FieldType, depth + 1);
			if (value != null) f.SetValue(owner, value);
		}
	}

	static GameObject s_Prefabs;
	static GameObject Prefabs
	{
		get
		{
			if (!s_Prefabs) { s_Prefabs = Root("Prefabs"); s_Prefabs.SetActive(false); }
			return s_Prefabs;
		}
	}

	static IEnumerable<FieldInfo> SerializedFields(Type type)
	{
		for (var t = type; t != null && t != typeof(object); t = t.BaseType)
			foreach (var f in t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
				if ((f.IsPublic || f.IsDefined(typeof(SerializeField), false)) && !f.IsDefined(typeof(HideInInspector), false)
					&& !f.IsDefined(typeof(NonSerializedAttribute), false) && !f.IsInitOnly)
					yield return f;
	}

	static GameObject Root(string name)
	{
		var go = new GameObject(name);
		Roots.Add(go);
		return go;
	}

	static GameObject Child(GameObject parent, string name)
	{
		var go = new GameObject(name);
		go.transform.SetParent(parent.transform);
		return go;
	}

	// Finds an object by "A/B/C" path from the scene's roots, active or not.
	public static GameObject Find(string path)
	{
		var parts = path.Trim('/').Split('/');
		foreach (var t in AllTransforms())
		{
			if (t.name != parts[parts.Length - 1]) continue;
			var p = t;
			int i = parts.Length - 2;
			for (; i >= 0 && p.parent != null && p.parent.name == parts[i]; i--) p = p.parent;
			if (i < 0) return t.gameObject;
		}
		return null;
	}

	public static IEnumerable<Transform> AllTransforms()
	{
		var seen = new HashSet<Transform>();
		var stack = new Stack<Transform>();
		foreach (var t in UnityEngine.Object.FindObjectsOfType<Transform>()) if (t.parent == null) stack.Push(t);
		foreach (var go in Roots) if (go) stack.Push(go.transform);
		while (stack.Count > 0)
		{
			var t = stack.Pop();
			if (!seen.Add(t)) continue;
			yield return t;
			for (int i = t.childCount - 1; i >= 0; i--) stack.Push(t.GetChild(i));
		}
	}
}
