using System;
using System.Diagnostics;
using Xunit;
using UnityEngine;
public class StoreDebugTmp
{
	[Fact]
	public void ReloadThenNew()
	{
		new SettingsTests().ChangingTheLanguage("Arabic", "English", "English", true, null);
		Console.WriteLine("first done");
		using (var s = new GameSession(w => PlayerPrefs.SetString("I2 Language", "English"), false))
		{
			int frames = 0;
			while (!GameManager.isGameInit && frames < 300) { EngineLoop.RunFrame(0.1f); System.Threading.Thread.Sleep(5); frames++; }
			Console.WriteLine("init " + GameManager.isGameInit + " frames " + frames + " rm " + RequestManager.Instance + " gm " + GameManager.Instance + " same " + (GameManager.Instance == s.Manager) + " " + I2.Loc.LocalizationManager.CurrentLanguage + " blocked " + s.Manager.uiComponents.fullScreenPreloader.activeSelf + " nointernet " + s.Manager.uiModals.noInternetConnectionModal.activeSelf);
		}
	}
}
