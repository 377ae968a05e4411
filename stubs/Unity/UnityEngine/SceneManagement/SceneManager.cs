// Stand-in for Unity's SceneManager: LoadScene records the scene's name for the player (the example) to load.

namespace UnityEngine.SceneManagement
{
	public static class SceneManager
	{
		public static string lastLoadedScene { get; private set; }

		public static void LoadScene(string sceneName)
		{
			lastLoadedScene = sceneName;
		}

		internal static void Reset() { lastLoadedScene = null; }
	}
}
