// Stand-in for Unity's Resources: loads files under Resources.Root by path without extension
// (txt/json/csv/bytes/xml -> TextAsset, png/jpg -> Texture2D, prefab -> a GameObject (under an inactive holder) carrying the components
// the file names, one type name a line; asked for a component type, the prefab gives that component); the same file
// gives the same object.
using System;
using System.Collections.Generic;
using System.IO;

namespace UnityEngine
{
	public static class Resources
	{
		static readonly Dictionary<string, Object> s_Loaded = new Dictionary<string, Object>();

		public static readonly string Root = Path.Combine(AppContext.BaseDirectory, "Resources");

		public static Object Load(string path) { return Load(path, typeof(Object)); }

		// Null when no file of that name gives an object of the asked type.
		public static Object Load(string path, Type type)
		{
			var dir = FindDirectory(Path.GetDirectoryName(path));
			if (dir == null) return null;
			var fileName = Path.GetFileName(path);
			foreach (var file in Directory.GetFiles(dir))
			{
				if (!string.Equals(Path.GetFileNameWithoutExtension(file), fileName, StringComparison.OrdinalIgnoreCase)) continue;
				var asset = LoadFile(file);
				if (asset is GameObject prefab && typeof(Component).IsAssignableFrom(type)) asset = prefab.GetComponent(type);
				if (asset != null && type.IsInstanceOfType(asset)) return asset;
			}
			return null;
		}

		// Folders are matched without regard to case, as in Unity.
		static string FindDirectory(string relative)
		{
			var dir = Root;
			if (!Directory.Exists(dir)) return null;
			foreach (var part in (relative ?? "").Split(new[] { '/', '\\' }, StringSplitOptions.RemoveEmptyEntries))
			{
				string next = null;
				foreach (var d in Directory.GetDirectories(dir))
					if (string.Equals(Path.GetFileName(d), part, StringComparison.OrdinalIgnoreCase)) { next = d; break; }
				if (next == null) return null;
				dir = next;
			}
			return dir;
		}

		static Object LoadFile(string file)
		{
			Object asset;
			if (s_Loaded.TryGetValue(file, out asset)) return asset;
			var name = Path.GetFileNameWithoutExtension(file);
			switch (Path.GetExtension(file).ToLowerInvariant())
			{
				case ".txt": case ".json": case ".csv": case ".bytes": case ".xml":
					asset = new TextAsset(name, File.ReadAllBytes(file));
					break;
				case ".png": case ".jpg": case ".jpeg":
					var texture = new Texture2D(2, 2) { name = name };
					texture.LoadImage(File.ReadAllBytes(file));
					asset = texture;
					break;
				case ".prefab":
					asset = LoadPrefab(name, File.ReadAllLines(file));
					break;
				default:
					return null;
			}
			s_Loaded[file] = asset;
			return asset;
		}

		// Loaded prefabs sit under an inactive holder, out of the scene's lifecycle; their copies are active.
		static GameObject s_Assets;

		internal static GameObject LoadPrefab(string name, string[] componentTypes)
		{
			if (!s_Assets) { s_Assets = new GameObject("Loaded Assets"); s_Assets.SetActive(false); }
			var prefab = new GameObject(name);
			prefab.transform.SetParent(s_Assets.transform);
			foreach (var typeName in componentTypes)
				foreach (var assembly in AppDomain.CurrentDomain.GetAssemblies())
				{
					var type = assembly.GetType(typeName.Trim());
					if (type != null) { prefab.AddComponent(type); break; }
				}
			return prefab;
		}

		internal static void Reset() { s_Loaded.Clear(); }
	}
}
