// Stand-in for Unity Ads: plays nothing; reports a settable result to the caller's callback on the next frame.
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
		/// <summary>Whether an ad is ready, and the result the next ad reports.</summary>
		public static bool Ready = true;
		public static ShowResult NextResult = ShowResult.Finished;

		public static bool IsReady(string placementId)
		{
			return Ready;
		}

		public static void Show(string placementId, ShowOptions options)
		{
			ShowResult result = NextResult;
			if (options != null && options.resultCallback != null)
				Deferred.Post(() => options.resultCallback(result));
		}
	}
}
