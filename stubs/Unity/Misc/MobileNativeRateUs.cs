// Stand-in for the native rate-us dialog plug-in: shows nothing and reports a settable answer to OnComplete.
using System;
using StandIn;

public class MobileNativeRateUs
{
	public enum Result { Rated, Later, Declined }

	/// <summary>The answer the next dialog reports.</summary>
	public static Result NextResult = Result.Later;

	public event Action<Result> OnComplete;

	public string title, message, yes, later, no, appleId, androidAppUrl;

	public MobileNativeRateUs(string title, string message, string yes, string later, string no)
	{
		this.title = title;
		this.message = message;
		this.yes = yes;
		this.later = later;
		this.no = no;
	}

	public void SetAppleId(string id) { appleId = id; }

	public void SetAndroidAppUrl(string url) { androidAppUrl = url; }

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
