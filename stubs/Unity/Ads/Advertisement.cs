// Stand-in for Unity Ads: plays nothing; reports a finished ad to the caller's callback on the next frame.
using System;
using StandIn;

namespace UnityEngine.Advertisements
{
	public enum ShowResult { Finished }

	public class ShowOptions
	{
		public Action<ShowResult> resultCallback { get; set; }
	}

	public static class Advertisement
	{
		/// <summary>Whether an ad is ready.</summary>
		public static bool Ready = true;

		public static bool IsReady(string placementId)
		{
			return Ready;
		}

		public static void Show(string placementId, ShowOptions options)
		{
			if (options != null && options.resultCallback != null)
				Deferred.Post(() => options.resultCallback(ShowResult.Finished));
		}
	}
}
