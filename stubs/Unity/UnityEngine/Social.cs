// Stand-in for Unity's Social API (the Google Play sign-in and achievements): the local user signs in at once;
// reported achievements are recorded.
using System;
using System.Collections.Generic;

namespace UnityEngine.SocialPlatforms
{
	public interface ILocalUser
	{
		string id { get; }
		bool authenticated { get; }
		void Authenticate(Action<bool> callback);
	}
}

namespace UnityEngine
{
	using UnityEngine.SocialPlatforms;

	public static class Social
	{
		class LocalUser : ILocalUser
		{
			public string id { get { return authenticated ? "local-player" : "0"; } }
			public bool authenticated { get; set; }

			public void Authenticate(Action<bool> callback)
			{
				authenticated = true;
				callback(true);
			}
		}

		static LocalUser s_User = new LocalUser();

		// Ids of the achievements reported complete (progress 100).
		public static readonly HashSet<string> unlockedAchievements = new HashSet<string>();

		public static ILocalUser localUser { get { return s_User; } }

		public static void ReportProgress(string achievement, double progress, Action<bool> callback)
		{
			if (s_User.authenticated && progress >= 100.0 && unlockedAchievements.Add(achievement)) Debug.Log("Achievement unlocked: " + achievement);
			if (callback != null) callback(s_User.authenticated);
		}

		internal static void Reset()
		{
			s_User = new LocalUser();
			unlockedAchievements.Clear();
		}
	}
}
