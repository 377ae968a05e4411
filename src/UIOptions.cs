using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// The options window; languageNameList maps each language the game offers to its own name.
/// </summary>
public class UIOptions : MonoBehaviour
{
	public Dictionary<string, string> languageNameList = new Dictionary<string, string>
	{
		{ "English", "English" },
		{ "French", "Français" },
		{ "Arabic", "العربية" }
	};
}
