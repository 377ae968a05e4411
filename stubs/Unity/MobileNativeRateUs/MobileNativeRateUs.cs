// Stand-in for the native rate-us dialog plug-in: shows nothing and reports a settable answer to OnComplete.
using System;
using StandIn;

public class MobileNativeRateUs
{
	public enum Result { Rated, Later, Declined }

	/// <summary>The answer the next dialog reports.</summary>
	public static Result NextResult = Result.Later;

	public event Action<Result> OnComplete;

	// Nothing is shown, so the texts and the store's address are not kept.
	public MobileNativeRateUs(string title, string message, string yes, string later, string no) { }

	public void SetAppleId(string id) { }

	public void SetAndroidAppUrl(string url) { }

	public void Start()
	{
		Result result = NextResult;
		Deferred.Post(() =>
		{
			if (OnComplete != null)
				OnComplete(result);
		});
	}
}
