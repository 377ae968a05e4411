// Stand-in for Unity's SceneManager: LoadScene records the scene's name and tells the player (the example) by an event.
using System;

namespace UnityEngine.SceneManagement
{
	public static class SceneManager
	{
		// Raised with the scene's name on every LoadScene.
		public static event Action<string> sceneLoadRequested;

		public static string lastLoadedScene { get; private set; }

		public static void LoadScene(string sceneName)
		{
			lastLoadedScene = sceneName;
			if (sceneLoadRequested != null) sceneLoadRequested(sceneName);
		}

		internal static void Reset() { lastLoadedScene = null; }
	}
}
