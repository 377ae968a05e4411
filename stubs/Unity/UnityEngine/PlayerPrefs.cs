// Stand-in for Unity's PlayerPrefs: int/string values by key, kept in PlayerPrefs.json in PlayerPrefs.Folder.
using System;
using System.Collections.Generic;
using System.IO;
using System.Text.Json;

namespace UnityEngine
{
	public static class PlayerPrefs
	{
		class Store
		{
			public Dictionary<string, int> ints { get; set; } = new Dictionary<string, int>();
			public Dictionary<string, string> strings { get; set; } = new Dictionary<string, string>();
		}

		static string s_Folder = Environment.GetEnvironmentVariable("PLAYERPREFS_DIR") ?? AppContext.BaseDirectory;
		static Store s_Store;

		// Setting another folder reloads the values from the file there.
		public static string Folder
		{
			get { return s_Folder; }
			set
			{
				if (value == s_Folder) return;
				s_Folder = value;
				s_Store = null;
			}
		}

		static string FilePath { get { return Path.Combine(s_Folder, "PlayerPrefs.json"); } }

		static Store Data
		{
			get
			{
				if (s_Store == null)
					s_Store = File.Exists(FilePath) ? JsonSerializer.Deserialize<Store>(File.ReadAllText(FilePath)) : new Store();
				return s_Store;
			}
		}

		public static int GetInt(string key, int defaultValue = 0)
		{
			int v;
			return Data.ints.TryGetValue(key, out v) ? v : defaultValue;
		}

		public static string GetString(string key, string defaultValue = "")
		{
			string v;
			return Data.strings.TryGetValue(key, out v) ? v : defaultValue;
		}

		/// <summary>
		/// Each set, and DeleteKey, writes the file at once; Unity keeps such changes in memory
		/// until Save or until the application quits.
		/// </summary>
		public static void SetInt(string key, int value) { Remove(key); Data.ints[key] = value; Save(); }

		public static void SetString(string key, string value) { Remove(key); Data.strings[key] = value; Save(); }

		public static bool HasKey(string key) { return Data.ints.ContainsKey(key) || Data.strings.ContainsKey(key); }

		public static void DeleteKey(string key) { Remove(key); Save(); }

		public static void Save()
		{
			Directory.CreateDirectory(s_Folder);
			File.WriteAllText(FilePath, JsonSerializer.Serialize(Data));
		}

		static void Remove(string key)
		{
			Data.ints.Remove(key);
			Data.strings.Remove(key);
		}

		// Drops the values held in memory; the next read loads the file again.
		internal static void Reset() { s_Store = null; }
	}
}
