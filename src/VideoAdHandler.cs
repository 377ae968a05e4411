using System;
using UnityEngine.Advertisements;

/// <summary>
/// Rewarded video ads: whether one may be offered (an ad is ready and the cooldown since the last
/// watched one is over), the daily reward's double-up ad, and the queue rows' video indicator.
/// </summary>
public static class VideoAdHandler
{
	public const string rewardedVideoId = "rewardedVideo";

	public static TimeSpan cooldown = TimeSpan.FromMinutes(30);

	public static bool CanShowVideoAd()
	{
		return Advertisement.IsReady(rewardedVideoId) && DateTime.UtcNow + Game.Instance.TimeOffset >= Game.Instance.LastViewedVideoAd + cooldown;
	}

	/// <summary>
	/// A finished ad collects the daily reward doubled.
	/// </summary>
	public static void ShowDailyRewardVideoAd()
	{
		GameManager.Instance.WatchVideoAd(result =>
		{
			if (result == ShowResult.Finished)
			{
				GameManager.Instance.uiScripts.uiDailyRewardsModal.CollectVideoAdReward();
			}
		});
	}

	/// <summary>
	/// Lets the queue rows offer a video speed-up while an ad can be shown.
	/// </summary>
	public static void CheckForVideoAdsCallback()
	{
		bool canShow = CanShowVideoAd();
		foreach (UIQueueTimer row in GameManager.Instance.uiComponents.queueDisplay.GetComponentsInChildren<UIQueueTimer>())
		{
			row.SetVideoIndicator(canShow);
		}
	}
}
