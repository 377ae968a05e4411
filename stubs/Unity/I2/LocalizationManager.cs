// Stand-in for I2 Localization's runtime: terms read from the CSV Resources/I2Languages (term, then one column per language).
using System.Collections.Generic;
using System.Linq;
using System.Text;
using UnityEngine;

namespace I2.Loc
{
	public static class LocalizationManager
	{
		static List<string> languages;   // header names, e.g. "English"
		static List<string> codes;       // from "English [en]"
		static Dictionary<string, string[]> terms;
		static string currentLanguage;

		static LocalizationManager()
		{
			EngineLoop.resetting += () => terms = null;
		}

		static void Load()
		{
			if (terms != null)
				return;
			languages = new List<string>();
			codes = new List<string>();
			terms = new Dictionary<string, string[]>();
			TextAsset file = Resources.Load("I2Languages") as TextAsset;
			List<List<string>> rows = file == null ? new List<List<string>>() : ParseCsv(file.text);
			if (rows.Count > 0)
			{
				foreach (string head in rows[0].Skip(1))
				{
					int open = head.IndexOf('[');
					languages.Add(open < 0 ? head.Trim() : head.Substring(0, open).Trim());
					codes.Add(open < 0 ? head.Trim() : head.Substring(open + 1).TrimEnd(']', ' '));
				}
			}
			foreach (List<string> row in rows.Skip(1))
				terms[row[0]] = row.Skip(1).ToArray();
			string saved = PlayerPrefs.GetString("I2 Language");
			currentLanguage = languages.Contains(saved) ? saved : languages.Count > 0 ? languages[0] : "";
		}

		static List<List<string>> ParseCsv(string text)
		{
			List<List<string>> rows = new List<List<string>>();
			List<string> row = new List<string>();
			StringBuilder cell = new StringBuilder();
			bool quoted = false;
			for (int i = 0; i < text.Length; i++)
			{
				char c = text[i];
				if (quoted)
				{
					if (c == '"' && i + 1 < text.Length && text[i + 1] == '"') { cell.Append('"'); i++; }
					else if (c == '"') quoted = false;
					else cell.Append(c);
				}
				else if (c == '"') quoted = true;
				else if (c == ',') { row.Add(cell.ToString()); cell.Clear(); }
				else if (c == '\n' || c == '\r')
				{
					if (c == '\r' && i + 1 < text.Length && text[i + 1] == '\n') i++;
					row.Add(cell.ToString()); cell.Clear();
					if (row.Count > 1 || row[0].Length > 0) rows.Add(row);
					row = new List<string>();
				}
				else cell.Append(c);
			}
			row.Add(cell.ToString());
			if (row.Count > 1 || row[0].Length > 0) rows.Add(row);
			return rows;
		}

		/// <summary>Kept in PlayerPrefs; setting a language the file lacks changes nothing.</summary>
		public static string CurrentLanguage
		{
			get { Load(); return currentLanguage; }
			set
			{
				Load();
				if (!languages.Contains(value))
					return;
				currentLanguage = value;
				PlayerPrefs.SetString("I2 Language", value);
			}
		}

		public static string CurrentLanguageCode { get { return GetLanguageCode(CurrentLanguage); } }

		public static bool IsRight2Left { get { return IsRTL(CurrentLanguageCode); } }

		public static bool HasLanguage(string language)
		{
			Load();
			return languages.Contains(language);
		}

		public static string GetLanguageCode(string language)
		{
			Load();
			int i = languages.IndexOf(language);
			return i < 0 ? "" : codes[i];
		}

		public static bool IsRTL(string code)
		{
			return code == "ar" || code == "he" || code == "fa" || code == "ur";
		}

		/// <summary>The term's text in the current language; an empty cell falls back to the first language,
		/// a term the file lacks reads as empty.</summary>
		public static string GetTermTranslation(string term, bool fixRtl, int lineLength, bool keepNumbers)
		{
			Load();
			string[] texts;
			if (!terms.TryGetValue(term, out texts))
				return string.Empty;
			int i = languages.IndexOf(currentLanguage);
			string text = i >= 0 && i < texts.Length && texts[i].Length > 0 ? texts[i] : (texts.Length > 0 ? texts[0] : string.Empty);
			return fixRtl && IsRight2Left ? ApplyRTLfix(text, lineLength, keepNumbers) : text;
		}

		public static string ApplyRTLfix(string line)
		{
			return ApplyRTLfix(line, 0, true);
		}

		/// <summary>Plain stand-in for the right-to-left fixer: the characters in reverse order.</summary>
		public static string ApplyRTLfix(string line, int lineLength, bool keepNumbers)
		{
			// Here lineLength and keepNumbers are ignored and no letters are reshaped, whereas
			// I2's own fixer also joins Arabic letter forms and wraps at the line length.
			if (string.IsNullOrEmpty(line))
				return line;
			char[] chars = line.ToCharArray();
			System.Array.Reverse(chars);
			return new string(chars);
		}
	}
}
