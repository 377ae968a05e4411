using System;
using UnityEngine;

// The player's account links and the id this device logs in with.
public static class AccountManager
{
	private const string DeviceIdKey = "deviceLoginId";

	public static bool IsFbAuthentificated;
	public static bool IsGPAuthentificated;

	// Made once per installation and kept in PlayerPrefs, so the device always logs in as the same player.
	public static string DeviceId
	{
		get
		{
			if (!PlayerPrefs.HasKey(DeviceIdKey))
			{
				PlayerPrefs.SetString(DeviceIdKey, Guid.NewGuid().ToString("N"));
				PlayerPrefs.Save();
			}
			return PlayerPrefs.GetString(DeviceIdKey);
		}
	}

	public static void ResetData()
	{
		IsFbAuthentificated = false;
		IsGPAuthentificated = false;
	}
}
