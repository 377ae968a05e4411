using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// The options window; languageNameList maps each language the game offers to its own name. A
/// push-notification toggle sends its setting (the server's id, on or off).
/// </summary>
public class UIOptions : MonoBehaviour
{
	public Dictionary<string, string> languageNameList = new Dictionary<string, string>
	{
		{ "English", "English" },
		{ "French", "Français" },
		{ "German", "Deutsch" },
		{ "Arabic", "العربية" }
	};

	public void ChangePushNotification(int itemId, bool isOn)
	{
		GameManager.Instance.ChangePushNotificationSettings(new[] { new PushSettingsItem { ItemId = itemId, IsOn = isOn } });
	}
}
