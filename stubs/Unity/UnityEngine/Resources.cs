// Stand-in for Unity's Resources: loads files under Resources.Root by path without extension
// (txt/json/csv/bytes/xml -> TextAsset, png/jpg -> Texture2D); the same file gives the same object.
using System;
using System.Collections.Generic;
using System.IO;

namespace UnityEngine
{
	public static class Resources
	{
		static readonly Dictionary<string, Object> s_Loaded = new Dictionary<string, Object>();

		public static string Root { get; set; } = Path.Combine(AppContext.BaseDirectory, "Resources");

		public static Object Load(string path) { return Load(path, typeof(Object)); }

		public static T Load<T>(string path) where T : Object { return Load(path, typeof(T)) as T; }

		// Null when no file of that name gives an object of the asked type.
		public static Object Load(string path, Type systemTypeInstance)
		{
			var dir = FindDirectory(Path.GetDirectoryName(path));
			if (dir == null) return null;
			var fileName = Path.GetFileName(path);
			foreach (var file in Directory.GetFiles(dir))
			{
				if (!string.Equals(Path.GetFileNameWithoutExtension(file), fileName, StringComparison.OrdinalIgnoreCase)) continue;
				var asset = LoadFile(file);
				if (asset != null && systemTypeInstance.IsInstanceOfType(asset)) return asset;
			}
			return null;
		}

		public static void UnloadUnusedAssets() { }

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
				default:
					return null;
			}
			s_Loaded[file] = asset;
			return asset;
		}

		internal static void Reset() { s_Loaded.Clear(); }
	}
}
